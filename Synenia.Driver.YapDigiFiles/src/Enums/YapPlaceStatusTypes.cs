/*
 * Two codes: Normal (0), the type's default, and Invert (1).
 */
namespace Synenia.Driver.YapDigiFiles.Enums
{
    public enum YapPlaceStatusTypes
    {
        Normal = 0,

        Invert = 1
    }
}
