/*
 * Names font sizes by integer codes that skip 14, 20 and 21.
 */
namespace Synenia.Driver.YapDigiDPS5600Device.Enums
{
    public enum YapDigiDPS5600FontSizeTypes
    {
        S1 = 11,
        S2 = 12,
        S3 = 13,
        S5 = 15,
        M1 = 16,
        M2 = 17,
        M3 = 18,
        M4 = 19,
        /// <summary>
        /// Casting 20 or 21 to this enum yields an unnamed value.
        /// </summary>
        M5 = 22
    }
}
