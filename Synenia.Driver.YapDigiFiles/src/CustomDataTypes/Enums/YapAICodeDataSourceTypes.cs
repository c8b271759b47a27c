namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums
{
    /// <summary>
    /// Source the scale takes an AI code's data from.
    /// </summary>
    public enum YapAICodeDataSourceTypes
    {
        None
    }
}
