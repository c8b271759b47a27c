namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// There is no zero member, so a default value matches neither Plu nor Fixed.
    /// </summary>
    public enum YapImageTypes
    {
        Plu = 1,

        Fixed = 2,
        // Goods images are the PLU images; Hospital is a category of its own.
        Commdty = Plu,
        Hospital = 3,
    }
}
