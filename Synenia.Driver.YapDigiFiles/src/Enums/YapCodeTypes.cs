/*
 * Three exclusive codes, 0 to 2; the type's default is ASCII.
 */
namespace Synenia.Driver.YapDigiFiles.Enums
{
    public enum YapCodeTypes
    {
        ASCII = 0,

        Teraoka = 1,

        PresetKey = 2,
    }
}
