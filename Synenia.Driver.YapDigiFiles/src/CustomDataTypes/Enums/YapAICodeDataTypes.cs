namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums
{
    /// <summary>
    /// Kind of data an application identifier (AI) carries: numeric or alphanumeric.
    /// </summary>
    public enum YapAICodeDataTypes
    {
        Numeric,
        DECIMAL = Numeric,
        ALPHA
    }
}
