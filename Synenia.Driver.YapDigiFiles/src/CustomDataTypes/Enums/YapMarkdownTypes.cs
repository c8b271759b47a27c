namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums
{
    /// <summary>
    /// Kind of markdown set on a PLU.
    /// </summary>
    public enum YapMarkdownTypes
    {
        NONE = 0,
        NoMarkdown = NONE,
        AMOUNT,
        COMPLEX
    }
}
