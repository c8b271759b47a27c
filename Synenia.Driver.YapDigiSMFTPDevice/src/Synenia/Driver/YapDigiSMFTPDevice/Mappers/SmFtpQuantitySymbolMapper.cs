/*
 * Pairs the program's quantity symbol values with the device's quantity symbols for the EnumMapper
 * base. It covers seven symbols, from the weight units to pieces, FOR and no symbol.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDevice.Utils;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Mappers
{
    public class SmFtpQuantitySymbolMapper : EnumMapper<YapQuantitySymbolTypes, YapDigiSMFTPQuantitySymbolTypes>
    {
        /// <summary>
        /// Each device value appears only once, so the table can also be read from device value
        /// back to program value without ambiguity.
        /// </summary>
        protected override Dictionary<YapQuantitySymbolTypes, YapDigiSMFTPQuantitySymbolTypes> ForwardMapping { get; } =
            new Dictionary<YapQuantitySymbolTypes, YapDigiSMFTPQuantitySymbolTypes>
            {
                {YapQuantitySymbolTypes._FOR, YapDigiSMFTPQuantitySymbolTypes.FOR},
                {YapQuantitySymbolTypes._G, YapDigiSMFTPQuantitySymbolTypes.G},
                {YapQuantitySymbolTypes._KG, YapDigiSMFTPQuantitySymbolTypes.KG},
                {YapQuantitySymbolTypes._LB, YapDigiSMFTPQuantitySymbolTypes.LB},
                {YapQuantitySymbolTypes._NoSymbol, YapDigiSMFTPQuantitySymbolTypes.NoSymbol},
                {YapQuantitySymbolTypes._OZ, YapDigiSMFTPQuantitySymbolTypes.OZ},
                {YapQuantitySymbolTypes._PCS, YapDigiSMFTPQuantitySymbolTypes.PCS},
            };

        /// <summary>
        /// KG and _KG form one table pair, so the default is the same symbol in both directions.
        /// </summary>
        public override YapDigiSMFTPQuantitySymbolTypes DefaultValue => YapDigiSMFTPQuantitySymbolTypes.KG;

        public override YapQuantitySymbolTypes ReverseDefaultValue => YapQuantitySymbolTypes._KG;
    }
}
