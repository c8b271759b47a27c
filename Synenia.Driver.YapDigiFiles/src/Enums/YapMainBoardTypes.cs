/*
 * Board codes 0 to 5 and 90 to 92; the V1 and V2 names alias 0 and 1 without adding codes.
 */
namespace Synenia.Driver.YapDigiFiles.Enums
{
    public enum YapMainBoardTypes
    {
        SM90_TWB1600 = 0,

        SM90_TWB2150_2151 = 1,

        SM90_MAINBOARD_TYPE_V1 = SM90_TWB1600,

        SM90_MAINBOARD_TYPE_V2 = SM90_TWB2150_2151,

        SM500 = 2,

        SM90_TouchScreen = 3,

        SM500_TouchScreen = 4,

        SM300 = 5,

        DP90 = 90,

        DPS90 = 91,

        DI90 = 92,
    }
}
