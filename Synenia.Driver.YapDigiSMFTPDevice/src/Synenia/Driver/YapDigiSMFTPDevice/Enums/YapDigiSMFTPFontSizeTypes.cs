/*
 * Lists ten font sizes in order, S1 to S5 then M1 to M5.
 */
namespace Synenia.Driver.YapDigiSMFTPDevice.Enums
{
    /// <summary>
    /// YapDigiSMFTPのフォントサイズ
    /// </summary>
    public enum YapDigiSMFTPFontSizeTypes
    {
        S1 = 0,
        S2 = 1,
        S3 = 2,
        S4 = 3,
        S5 = 4,
        /// <summary>
        /// The M sizes continue the S numbering, so M1 is 5.
        /// </summary>
        M1 = 5,
        M2 = 6,
        M3 = 7,
        M4 = 8,
        M5 = 9,
    }
}
