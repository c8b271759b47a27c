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
    }
}
