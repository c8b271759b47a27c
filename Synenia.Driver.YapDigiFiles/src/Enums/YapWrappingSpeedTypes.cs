/*
 * Normal is 0, so the type's default value is Normal.
 */
namespace Synenia.Driver.YapDigiFiles.Enums
{
    public enum YapWrappingSpeedTypes
    {
        Normal = 0,

        Slow = 1,
    }
}
