namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Kind of object held in a main group container entry: a PLU or a sub group.
    /// </summary>
    public enum YapDigiPluMainGroupContainerFileObjectType
    {
        PluCode,
        SubGroup
    }
}
