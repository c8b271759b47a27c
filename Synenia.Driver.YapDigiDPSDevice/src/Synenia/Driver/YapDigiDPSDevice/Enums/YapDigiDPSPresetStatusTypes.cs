/*
 * A preset key status with one named value, PLUKey as 1; zero has no name.
 */
namespace Synenia.Driver.YapDigiDPSDevice.Enums
{
    public enum YapDigiDPSPresetStatusTypes
    {
        PLUKey = 1
    }
}
