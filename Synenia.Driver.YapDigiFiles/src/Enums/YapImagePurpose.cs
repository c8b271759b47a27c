namespace Synenia.Driver.YapDigiFiles.Enums
{
    /// <summary>
    /// What an image is for. A plain bitmap (None) is scaled up for 300 dpi devices; the values
    /// follow the driver model (Label 0, NonLabel 1).
    /// </summary>
    public enum YapImagePurpose
    {
        None = 0,
        BITMAP_ONLY = None,
        NonLabel = 1,
    }
}
