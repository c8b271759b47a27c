namespace Synenia.Driver.YapDigiFiles.Enums
{
    public enum YapPresetTypes
    {
        Normal = 0,

        Additional = 1,

        Mechanical = 2,
        InNormalLayer = Normal,
        InSwitchingLayer = 3,
        FreeStyle2GKeyboard = 4,
        FreeStyle2IKeyboard = 5,

        // Names the SM5500 preset key jobs use (the scale groups keys as PLU, currency and function keys).
        PLU = Normal,
        Currency = 6,
        Function = 7,
        TopRow = 8,
        Voice = 9,
    }
}
