/*
 * Maps the driver-wide preset status categories to the SM TCP device's preset status codes,
 * building on the EnumMapper base. The table lists nine categories, and the pair PLUs and PLUKey
 * is given as the default in both directions.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDevice.Utils;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;

namespace Synenia.Driver.YapDigiSMTCPDevice.Mappers
{
    public class SmTcpPresetStatusMapper : EnumMapper<YapPresetStatusTypes, YapDigiSMTCPPresetStatusTypes>
    {
        /// <summary>
        /// The two defaults form the same pair as the PLUs entry in the table below.
        /// </summary>
        public override YapDigiSMTCPPresetStatusTypes DefaultValue => YapDigiSMTCPPresetStatusTypes.PLUKey;
        public override YapPresetStatusTypes ReverseDefaultValue => YapPresetStatusTypes.PLUs;

        /// <summary>
        /// Nine pairs, with a different device code name on the right of each, so each listed code
        /// leads back to exactly one category.
        /// </summary>
        protected override Dictionary<YapPresetStatusTypes, YapDigiSMTCPPresetStatusTypes> ForwardMapping { get; } =
            new Dictionary<YapPresetStatusTypes, YapDigiSMTCPPresetStatusTypes>()
            {
                { YapPresetStatusTypes.Clerks, YapDigiSMTCPPresetStatusTypes.ClerkKey },
                { YapPresetStatusTypes.FlexPayments, YapDigiSMTCPPresetStatusTypes.FlexPaymentKey },
                { YapPresetStatusTypes.FreeFormatText, YapDigiSMTCPPresetStatusTypes.FreeFormatKey },
                { YapPresetStatusTypes.Functions, YapDigiSMTCPPresetStatusTypes.FunctionKey },
                { YapPresetStatusTypes.MainGroupAssigns, YapDigiSMTCPPresetStatusTypes.MainGroupAssign },
                { YapPresetStatusTypes.PLUs, YapDigiSMTCPPresetStatusTypes.PLUKey },
                { YapPresetStatusTypes.PresetTares, YapDigiSMTCPPresetStatusTypes.PresetTareKey },
                { YapPresetStatusTypes.Taxes, YapDigiSMTCPPresetStatusTypes.TaxKey },
                { YapPresetStatusTypes.Traceabilities, YapDigiSMTCPPresetStatusTypes.TraceabilityKey },
            };
    }
}
