/*
 * Lists print statuses with non-contiguous values: 0, 3, 4 and 7.
 */
namespace Synenia.Driver.YapDigiSMFTPDevice.Enums
{
    /// <summary>
    /// YapDigiSMFTPのステータス
    /// </summary>
    public enum YapDigiSMFTPStatusTypes
    {
        NoPrint = 0,
        /// <summary>
        /// Casting 1, 2, 5 or 6 gives an unnamed value.
        /// </summary>
        PrintedWithWeighingItem = 3,
        PrintedWithNonWeighingItem = 4,

        /// <summary>
        /// 常に印刷
        /// </summary>
        PrintedAlways = 7
    }
}
