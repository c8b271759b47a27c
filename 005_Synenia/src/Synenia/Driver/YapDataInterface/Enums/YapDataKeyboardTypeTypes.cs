namespace Synenia.Driver.YapDataInterface.Enums
{
    /// <summary>
    /// Normal is the first member and so the default.
    /// </summary>
    public enum YapDataKeyboardTypeTypes { Normal, Additional, Mechanical };
}
