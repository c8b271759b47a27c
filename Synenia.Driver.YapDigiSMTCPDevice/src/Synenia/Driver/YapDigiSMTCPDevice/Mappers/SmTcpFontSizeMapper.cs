/*
 * Pairs the shared font sizes with the device's font sizes through one forward table of twenty
 * entries in three groups, S, M and T, handed to the EnumMapper base class. Unlike the barcode
 * mapper, this class gives no reverse table.
 */
using Synenia.Driver.YapDevice.Utils;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using System.Collections.Generic;

namespace Synenia.Driver.YapDigiSMTCPDevice.Mappers
{
    public class SmTcpFontSizeMapper : EnumMapper<YapFontSizeTypes, YapDigiSMTCPFontSizeTypes>
    {
        /// <summary>
        /// Every pair keeps its name except shared S6, which goes to device S5, so an edit to the S
        /// rows can't assume matching names. The table is built once per instance, and a repeated
        /// key would throw ArgumentException when the mapper is constructed.
        /// </summary>
        protected override Dictionary<YapFontSizeTypes, YapDigiSMTCPFontSizeTypes> ForwardMapping { get; } = new Dictionary<YapFontSizeTypes, YapDigiSMTCPFontSizeTypes>
        {
            { YapFontSizeTypes.S1, YapDigiSMTCPFontSizeTypes.S1 },
            { YapFontSizeTypes.S2, YapDigiSMTCPFontSizeTypes.S2 },
            { YapFontSizeTypes.S3, YapDigiSMTCPFontSizeTypes.S3 },
            { YapFontSizeTypes.S4, YapDigiSMTCPFontSizeTypes.S4 },
            { YapFontSizeTypes.S6, YapDigiSMTCPFontSizeTypes.S5 },
            { YapFontSizeTypes.M1, YapDigiSMTCPFontSizeTypes.M1 },
            { YapFontSizeTypes.M2, YapDigiSMTCPFontSizeTypes.M2 },
            { YapFontSizeTypes.M3, YapDigiSMTCPFontSizeTypes.M3 },
            { YapFontSizeTypes.M4, YapDigiSMTCPFontSizeTypes.M4 },
            { YapFontSizeTypes.M5, YapDigiSMTCPFontSizeTypes.M5 },
            { YapFontSizeTypes.T1, YapDigiSMTCPFontSizeTypes.T1 },
            { YapFontSizeTypes.T2, YapDigiSMTCPFontSizeTypes.T2 },
            { YapFontSizeTypes.T3, YapDigiSMTCPFontSizeTypes.T3 },
            { YapFontSizeTypes.T4, YapDigiSMTCPFontSizeTypes.T4 },
            { YapFontSizeTypes.T5, YapDigiSMTCPFontSizeTypes.T5 },
            { YapFontSizeTypes.T6, YapDigiSMTCPFontSizeTypes.T6 },
            { YapFontSizeTypes.T7, YapDigiSMTCPFontSizeTypes.T7 },
            { YapFontSizeTypes.T8, YapDigiSMTCPFontSizeTypes.T8 },
            { YapFontSizeTypes.T9, YapDigiSMTCPFontSizeTypes.T9 },
            { YapFontSizeTypes.T10, YapDigiSMTCPFontSizeTypes.T10 }
        };

        /// <summary>
        /// Both defaults are S1, the first pair in the table.
        /// </summary>
        public override YapDigiSMTCPFontSizeTypes DefaultValue => YapDigiSMTCPFontSizeTypes.S1;
        public override YapFontSizeTypes ReverseDefaultValue => YapFontSizeTypes.S1;
    }
}
