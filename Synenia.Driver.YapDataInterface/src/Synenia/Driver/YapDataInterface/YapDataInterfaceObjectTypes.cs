namespace Synenia.Driver.YapDataInterface
{
    /// <summary>
    /// Kinds of object YapDataInterfaceController.GenerujObiekt creates.
    /// </summary>
    public enum YapDataInterfaceObjectTypes { TextAndFont, TextAndFontLable, LogStatus }
}
