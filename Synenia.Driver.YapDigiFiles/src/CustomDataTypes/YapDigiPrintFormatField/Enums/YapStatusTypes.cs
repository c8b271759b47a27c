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

        // Label-file status names of the SMFTP tables; each is a key of its own there.
        None = NoPrint,
        Always = PrintedAlways,
        Item = 101,
        ItemWeighing = 102,
        ItemNonWeighing = 103,
        ArticleNonWeighing = 104,
        Article = 105,
        ArticleWeighing = 106,
        // Statuses the DPS drivers name; Normal (not printed) is NoPrint.
        ArisAll = 107,
        DigiAll = 108,
        Digital = 109,
        LmtAlarm = 110,
        LmtPreset = 111,
        LmtSetting = 112,
        Normal = NoPrint,
        UnderLimit = 113,
        UpperLimit = 114,
        VetAll = 115,
        ZeroLimit = 116,
        // Condition codes of the DPS5600 print-format read.
        Status0 = 117,
        Status1 = 118,
        Status2 = 119,
        Status3 = 120,
        Status4 = 121,
        Status5 = 122,
        Status6 = 123,
        Status7 = 124,
    }
}
