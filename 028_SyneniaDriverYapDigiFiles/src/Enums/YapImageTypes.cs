namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// There is no zero member, so a default value matches neither Plu nor Fixed.
    /// </summary>
    public enum YapImageTypes
    {
        Plu = 1,

        Fixed = 2,
    }
}
