/*
 * Supplies the one-to-one table between the program's preset key types and the SM5500's preset key
 * types for the EnumMapper base, with PLUKey as the default on both sides.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDevice.Utils;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSM5500Device.Enums;


namespace Synenia.Driver.YapDigiSM5500Device.Mappers
{
    public class Sm5500PresetStatusTypeMapper : EnumMapper<YapPresetStatusTypes, YapDigiSM5500PresetStatusTypes>
    {
        /// <summary>
        /// Twelve pairs, each linking values with the same name. A key that is already present
        /// would make the collection initializer throw ArgumentException when a mapper is
        /// constructed. The order of the entries has no effect on lookups.
        /// </summary>
        protected override Dictionary<YapPresetStatusTypes, YapDigiSM5500PresetStatusTypes> ForwardMapping { get; } =
            new Dictionary<YapPresetStatusTypes, YapDigiSM5500PresetStatusTypes>
            {
                {YapPresetStatusTypes.ClerkKey, YapDigiSM5500PresetStatusTypes.ClerkKey},
                {YapPresetStatusTypes.FlexPaymentKey, YapDigiSM5500PresetStatusTypes.FlexPaymentKey},
                {YapPresetStatusTypes.FreeFormatKey, YapDigiSM5500PresetStatusTypes.FreeFormatKey},
                {YapPresetStatusTypes.FunctionKey, YapDigiSM5500PresetStatusTypes.FunctionKey},
                {YapPresetStatusTypes.GroupKey, YapDigiSM5500PresetStatusTypes.GroupKey},
                {YapPresetStatusTypes.MainGroupAssign, YapDigiSM5500PresetStatusTypes.MainGroupAssign},
                {YapPresetStatusTypes.PLUKey, YapDigiSM5500PresetStatusTypes.PLUKey},
                {YapPresetStatusTypes.PresetTareKey, YapDigiSM5500PresetStatusTypes.PresetTareKey},
                {YapPresetStatusTypes.TaxKey, YapDigiSM5500PresetStatusTypes.TaxKey},
                {YapPresetStatusTypes.TraceabilityKey, YapDigiSM5500PresetStatusTypes.TraceabilityKey},
                {YapPresetStatusTypes.DepartmentKey,YapDigiSM5500PresetStatusTypes.DepartmentKey},
                {YapPresetStatusTypes.TrayKey, YapDigiSM5500PresetStatusTypes.TrayKey}
            };

        /// <summary>
        /// PLUKey is chosen on both sides so that the two defaults correspond, and it is also one
        /// of the mapped pairs.
        /// </summary>
        public override YapDigiSM5500PresetStatusTypes DefaultValue { get { return YapDigiSM5500PresetStatusTypes.PLUKey; } }

        public override YapPresetStatusTypes ReverseDefaultValue { get { return YapPresetStatusTypes.PLUKey; } }
    }
}
