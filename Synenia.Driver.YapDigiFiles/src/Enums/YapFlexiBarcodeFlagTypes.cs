/*
 * F2 is 0, so the type's default value is F2, not NoFlag.
 */
namespace Synenia.Driver.YapDigiFiles.Enums
{
    public enum YapFlexiBarcodeFlagTypes
    {
        F2 = 0,

        F1F2 = 1,

        NoFlag = 2,
    }
}
