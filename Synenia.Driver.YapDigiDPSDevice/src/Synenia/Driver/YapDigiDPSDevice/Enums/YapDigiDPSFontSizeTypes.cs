/*
 * Font sizes map to codes that are not contiguous: 14, 20 and 21 are skipped.
 */
namespace Synenia.Driver.YapDigiDPSDevice.Enums
{
    public enum YapDigiDPSFontSizeTypes
    {
        S1 = 11,
        S2 = 12,
        S3 = 13,
        S4 = 15,
        S5 = 16,
        M1 = 17,
        M2 = 18,
        M3 = 19,
        M4 = 22,
    }
}
