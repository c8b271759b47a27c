/*
 * NoRightShift is 0; right shifts take codes 1 and 2, left shifts codes 3 to 5.
 */
namespace Synenia.Driver.YapDigiFiles.Enums
{
    public enum YapFlexiBarcodeProgramDataShiftTypes
    {
        NoRightShift = 0,

        RightShift = 1,

        RightShiftx2 = 2,

        LeftShift = 3,

        LeftShiftx2 = 4,

        LeftShiftx5 = 5,
    }
}
