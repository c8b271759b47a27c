namespace Synenia.Driver.YapDigiFiles.Enums
{
    public enum YapPresetTypes
    {
        Normal = 0,

        Additional = 1,

        Mechanical = 2,
    }
}
