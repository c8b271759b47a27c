/*
 * Codes start at 1, so the type's default value 0 has no name.
 */
namespace Synenia.Driver.YapDigiFiles.Enums
{
    public enum YapTrayTypes
    {
        Normal = 1,

        Fragile = 2,

        NonTray = 3,
    }
}
