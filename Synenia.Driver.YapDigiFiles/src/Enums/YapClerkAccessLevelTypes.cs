/*
 * Two codes; the type's default value 0 is FullAccess.
 */
namespace Synenia.Driver.YapDigiFiles.Enums
{
    public enum YapClerkAccessLevelTypes
    {
        FullAccess = 0,

        SemiAccess = 1,
    }
}
