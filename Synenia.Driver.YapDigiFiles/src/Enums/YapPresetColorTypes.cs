/*
 * Codes 0 to 7 run in order; MediumGray jumps to 13, leaving 8 to 12 unnamed.
 */
namespace Synenia.Driver.YapDigiFiles.Enums
{
    public enum YapPresetColorTypes
    {
        Yelllow = 0,

        Orange = 1,

        Pink = 2,

        Purple = 3,

        SkyBlue = 4,

        TurquoiseBlue = 5,

        LightGreen = 6,

        LightGray = 7,

        MediumGray = 13
    }
}
