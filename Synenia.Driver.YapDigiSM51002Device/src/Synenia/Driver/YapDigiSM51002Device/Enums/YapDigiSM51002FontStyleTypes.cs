namespace Synenia.Driver.YapDigiSM51002Device.Enums
{
    /// <summary>
    /// The font style byte of this model's allergen records.
    /// </summary>
    public enum YapDigiSM51002FontStyleTypes
    {
        Normal = 0,
        Frame = 1,
        Invert = 2,
        Underline = 3,
        Bold = 4
    }
}
