using System;

namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums
{
    /// <summary>
    /// Values 1, 2 and 4 are the bits; 3, 5, 6 and 7 are their combinations, e.g. PrintedAlways is
    /// 1 | 2 | 4 = 7.
    /// </summary>
    [Flags]
    public enum YapStatusTypes
    {
        /// <summary>
        /// Zero sets no bit, so a HasFlag test against NoPrint is always true; compare for equality
        /// instead.
        /// </summary>
        NoPrint = 0,

        PrintedWithWeighingItemAnd1stPriceBased = 1,

        PrintedWithWeighingItemAnd2ndPriceBased = 2,

        PrintedWithWeighingItemAnd1stAnd2ndPriceBased = 3,

        PrintedWithNonWeighingItem = 4,

        PrintedWithNonWeighingItemAnd1stPriceBased = 5,

        PrintedWithNonWeighingItemAnd2ndPriceBased = 6,

        PrintedAlways = 7,
    }
}
