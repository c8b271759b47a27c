namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// How an RM preset key element is drawn (values as the back office gives them).
    /// </summary>
    public enum YapRMPresetElementType
    {
        defult = 0,
        Stretch = 1,
        Fit = 6
    }
}
