/*
 * Converts print status values between the general status enum and the DPS status enum by giving
 * the EnumMapper base a forward table, a reverse table and a pair of default values. The forward
 * table is many to one, so statuses that differ only in their date variant become
 * indistinguishable once converted.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDevice.Utils;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;

namespace Synenia.Driver.YapDigiDPSDevice.Mappers {
    public class DpsFieldPrintStatusMapper : EnumMapper<YapStatusTypes, YapDigiDPSStatusTypes> {
        /// <summary>
        /// Three general statuses map to each printed-with value: the plain, InDate and OutDate
        /// variants of weighing and of non-weighing items all collapse onto the same DPS value.
        /// </summary>
        protected override Dictionary<YapStatusTypes, YapDigiDPSStatusTypes> ForwardMapping { get; } = new Dictionary<YapStatusTypes, YapDigiDPSStatusTypes>() {
            { YapStatusTypes.PrintManual, YapDigiDPSStatusTypes.NoPrint },
            { YapStatusTypes.PrintAlways, YapDigiDPSStatusTypes.Print },
            { YapStatusTypes.FirstPrintWeighingItem, YapDigiDPSStatusTypes.PrintedWithWeighingItem },
            { YapStatusTypes.FirstPrintWeighingItemInDate, YapDigiDPSStatusTypes.PrintedWithWeighingItem },
            { YapStatusTypes.FirstPrintWeighingItemOutDate, YapDigiDPSStatusTypes.PrintedWithWeighingItem },
            { YapStatusTypes.FirstPrintNonWeighingItem, YapDigiDPSStatusTypes.PrintedWithNonWeighingItem },
            { YapStatusTypes.FirstPrintNonWeighingItemInDate, YapDigiDPSStatusTypes.PrintedWithNonWeighingItem },
            { YapStatusTypes.FirstPrintNonWeighingItemOutDate, YapDigiDPSStatusTypes.PrintedWithNonWeighingItem }
        };

        /// <summary>
        /// The reverse table has one entry per DPS value, so a round trip loses detail. For
        /// example, FirstPrintWeighingItemOutDate goes to PrintedWithWeighingItem and comes back as
        /// FirstPrintWeighingItem.
        /// </summary>
        protected override Dictionary<YapDigiDPSStatusTypes, YapStatusTypes> ReverseMapping { get; } = new Dictionary<YapDigiDPSStatusTypes, YapStatusTypes>() {
            { YapDigiDPSStatusTypes.NoPrint, YapStatusTypes.PrintManual },
            { YapDigiDPSStatusTypes.Print, YapStatusTypes.PrintAlways },
            { YapDigiDPSStatusTypes.PrintedWithWeighingItem, YapStatusTypes.FirstPrintWeighingItem },
            { YapDigiDPSStatusTypes.PrintedWithNonWeighingItem, YapStatusTypes.FirstPrintNonWeighingItem }
        };

        /// <summary>
        /// The two defaults form a matching pair, Print and PrintAlways, which also map to each
        /// other in both tables.
        /// </summary>
        public override YapDigiDPSStatusTypes DefaultValue => YapDigiDPSStatusTypes.Print;
        public override YapStatusTypes ReverseDefaultValue => YapStatusTypes.PrintAlways;
    }
}
