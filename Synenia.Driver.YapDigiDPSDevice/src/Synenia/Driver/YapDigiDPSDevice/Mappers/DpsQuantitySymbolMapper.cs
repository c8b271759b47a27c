/*
 * Converts quantity symbols between the general enum and the DPS enum using a one-to-one forward
 * table and matching defaults passed to the EnumMapper base.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDevice.Utils;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiDPSDevice.Mappers {
    public class DpsQuantitySymbolMapper : EnumMapper<YapQuantitySymbolTypes, YapDigiDPSQuantitySymbolTypes> {
        /// <summary>
        /// There are eight pairs, one per symbol, matched by name, including NoSymbol to NoSymbol.
        /// The only naming difference is For, which maps to FOR.
        /// </summary>
        protected override Dictionary<YapQuantitySymbolTypes, YapDigiDPSQuantitySymbolTypes> ForwardMapping { get; } = new Dictionary<YapQuantitySymbolTypes, YapDigiDPSQuantitySymbolTypes>() {
            { YapQuantitySymbolTypes.NoSymbol, YapDigiDPSQuantitySymbolTypes.NoSymbol },
            { YapQuantitySymbolTypes.For, YapDigiDPSQuantitySymbolTypes.FOR },
            { YapQuantitySymbolTypes.PCS, YapDigiDPSQuantitySymbolTypes.PCS },
            { YapQuantitySymbolTypes.KG, YapDigiDPSQuantitySymbolTypes.KG },
            { YapQuantitySymbolTypes.LB, YapDigiDPSQuantitySymbolTypes.LB },
            { YapQuantitySymbolTypes.G, YapDigiDPSQuantitySymbolTypes.G },
            { YapQuantitySymbolTypes.OZ, YapDigiDPSQuantitySymbolTypes.OZ },
            { YapQuantitySymbolTypes.Meter, YapDigiDPSQuantitySymbolTypes.Meter }
        };

        /// <summary>
        /// KG is the default on both sides, and it is also an ordinary table entry, so a default
        /// result cannot be told apart from a real KG.
        /// </summary>
        public override YapDigiDPSQuantitySymbolTypes DefaultValue => YapDigiDPSQuantitySymbolTypes.KG;
        public override YapQuantitySymbolTypes ReverseDefaultValue => YapQuantitySymbolTypes.KG;
    }
}
