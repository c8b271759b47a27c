/*
 * A print status where ON is only another name for Print's value 1.
 */
namespace Synenia.Driver.YapDigiDPSDevice.Enums
{
    public enum YapDigiDPSStatusTypes
    {
        NoPrint = 0,
        Print = 1,
        ON = Print
    }
}
