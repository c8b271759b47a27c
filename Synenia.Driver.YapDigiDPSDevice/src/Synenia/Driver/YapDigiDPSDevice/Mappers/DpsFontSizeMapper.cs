/*
 * Converts font sizes between the general font size enum and the smaller DPS font size enum, using
 * a forward table, a reverse table and default values handed to the EnumMapper base. Sizes with no
 * DPS counterpart are folded onto the nearest listed DPS size, so not every value survives a round
 * trip.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDevice.Utils;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.YapDigiDPSDevice.Mappers {
    public class DpsFontSizeMapper : EnumMapper<YapFontSizeTypes, YapDigiDPSFontSizeTypes> {
        /// <summary>
        /// S5 and S6 both map to DPS S5, and M4, M5 and M6 all map to DPS M4. Each instance builds
        /// its own dictionary, because an auto-property initializer runs once per object.
        /// </summary>
        protected override Dictionary<YapFontSizeTypes, YapDigiDPSFontSizeTypes> ForwardMapping { get; } = new Dictionary<YapFontSizeTypes, YapDigiDPSFontSizeTypes>() {
            { YapFontSizeTypes.S1, YapDigiDPSFontSizeTypes.S1 },
            { YapFontSizeTypes.S2, YapDigiDPSFontSizeTypes.S2 },
            { YapFontSizeTypes.S3, YapDigiDPSFontSizeTypes.S3 },
            { YapFontSizeTypes.S4, YapDigiDPSFontSizeTypes.S4 },
            { YapFontSizeTypes.S6, YapDigiDPSFontSizeTypes.S5 },
            { YapFontSizeTypes.S5, YapDigiDPSFontSizeTypes.S5 },
            { YapFontSizeTypes.M1, YapDigiDPSFontSizeTypes.M1 },
            { YapFontSizeTypes.M2, YapDigiDPSFontSizeTypes.M2 },
            { YapFontSizeTypes.M3, YapDigiDPSFontSizeTypes.M3 },
            { YapFontSizeTypes.M4, YapDigiDPSFontSizeTypes.M4 },
            { YapFontSizeTypes.M5, YapDigiDPSFontSizeTypes.M4 },
            { YapFontSizeTypes.M6, YapDigiDPSFontSizeTypes.M4 }
        };

        /// <summary>
        /// DPS S5 comes back as S6, not S5, so a general S5 returns as S6. M5 and M6 return as M4,
        /// while the other sizes come back unchanged.
        /// </summary>
        protected override Dictionary<YapDigiDPSFontSizeTypes, YapFontSizeTypes> ReverseMapping { get; } = new Dictionary<YapDigiDPSFontSizeTypes, YapFontSizeTypes>() {
            { YapDigiDPSFontSizeTypes.S1, YapFontSizeTypes.S1 },
            { YapDigiDPSFontSizeTypes.S2, YapFontSizeTypes.S2 },
            { YapDigiDPSFontSizeTypes.S3, YapFontSizeTypes.S3 },
            { YapDigiDPSFontSizeTypes.S4, YapFontSizeTypes.S4 },
            { YapDigiDPSFontSizeTypes.S5, YapFontSizeTypes.S6 },
            { YapDigiDPSFontSizeTypes.M1, YapFontSizeTypes.M1 },
            { YapDigiDPSFontSizeTypes.M2, YapFontSizeTypes.M2 },
            { YapDigiDPSFontSizeTypes.M3, YapFontSizeTypes.M3 },
            { YapDigiDPSFontSizeTypes.M4, YapFontSizeTypes.M4 }
        };

        /// <summary>
        /// Both defaults are the S1 size, which also maps to itself in each table.
        /// </summary>
        public override YapDigiDPSFontSizeTypes DefaultValue => YapDigiDPSFontSizeTypes.S1;
        public override YapFontSizeTypes ReverseDefaultValue => YapFontSizeTypes.S1;
    }
}
