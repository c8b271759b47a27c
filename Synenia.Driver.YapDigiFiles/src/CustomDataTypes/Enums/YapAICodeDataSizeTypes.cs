namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums
{
    /// <summary>
    /// Whether an AI code's data has a fixed or a variable length.
    /// </summary>
    public enum YapAICodeDataSizeTypes
    {
        Fix,
        CONSTANT = Fix,
        VARIABLE
    }
}
