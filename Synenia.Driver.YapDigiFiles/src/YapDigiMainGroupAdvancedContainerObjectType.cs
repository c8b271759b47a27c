namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Kind of object held in an advanced main group container entry (the scale's number, kept as read).
    /// </summary>
    public enum YapDigiMainGroupAdvancedContainerObjectType
    {
    }
}
