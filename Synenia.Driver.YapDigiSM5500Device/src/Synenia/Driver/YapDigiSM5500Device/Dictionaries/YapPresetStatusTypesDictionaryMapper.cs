/*
 * Translates preset status codes between the general Yap enum and the SM5500 device enum using one
 * static dictionary keyed by the general enum. Going to the device it does a direct lookup, and
 * coming back it scans the values. All eleven entries have distinct device values, so the reverse
 * scan matches at most one key. The general PluKey corresponds to the device's PLUKey, and both
 * serve as fallbacks here.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSM5500Device.Enums;
namespace Synenia.Driver.YapDigiSM5500Device.Dictionaries
{

/// <summary>
/// A static mapper class used to convert values between
/// <see cref="YapDigiSM5500PresetStatusTypes"/> and <see cref="YapPresetStatusTypes"/>.
/// </summary>
public static class YapPresetStatusTypesDictionaryMapper
{
    /// <summary>
    /// As in the function-type mapper, the empty static constructor makes the dictionary initialize
    /// on first access to the class.
    /// </summary>
    static YapPresetStatusTypesDictionaryMapper() { }

    /// <summary>
    /// Gets a dictionary which maps between a <see cref="YapPresetStatusTypes"/>
    /// and a corresponding <see cref="YapDigiSM5500PresetStatusTypes"/>.
    /// </summary>
    private static Dictionary<YapPresetStatusTypes, YapDigiSM5500PresetStatusTypes>
        PresetStatusTypes_to_DigiSM5500PresetStatusTypes_Map = new Dictionary<YapPresetStatusTypes, YapDigiSM5500PresetStatusTypes>()
        {
            { YapPresetStatusTypes.ClerkKey  ,
                YapDigiSM5500PresetStatusTypes.ClerkKey },
            { YapPresetStatusTypes.FlexPaymentKey     ,
                YapDigiSM5500PresetStatusTypes.FlexPaymentKey },
            { YapPresetStatusTypes.FreeFormatKey     ,
                YapDigiSM5500PresetStatusTypes.FreeFormatKey },
            { YapPresetStatusTypes.FunctionKey     ,
                YapDigiSM5500PresetStatusTypes.FunctionKey },
            { YapPresetStatusTypes.GroupKey     ,
                YapDigiSM5500PresetStatusTypes.GroupKey },
            { YapPresetStatusTypes.MainGroupAssign     ,
                YapDigiSM5500PresetStatusTypes.MainGroupAssign },
            { YapPresetStatusTypes.PluKey     ,
                YapDigiSM5500PresetStatusTypes.PLUKey },
            { YapPresetStatusTypes.PresetTareKey     ,
                YapDigiSM5500PresetStatusTypes.PresetTareKey },
            { YapPresetStatusTypes.TaxKey     ,
                YapDigiSM5500PresetStatusTypes.TaxKey },
            { YapPresetStatusTypes.TraceabilityKey     ,
                YapDigiSM5500PresetStatusTypes.TraceabilityKey },
            { YapPresetStatusTypes.DepartmentKey     ,
                YapDigiSM5500PresetStatusTypes.DepartmentKey },
        };


    /// <summary>
    /// Linear scan over the pairs; the catch returns PluKey only if the scan throws.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static YapPresetStatusTypes Map(YapDigiSM5500PresetStatusTypes digiSM5500PresetStatusTypes)
    {
        try
        {
            var item = PresetStatusTypes_to_DigiSM5500PresetStatusTypes_Map
                .FirstOrDefault(x => x.Value == digiSM5500PresetStatusTypes);

            // An unmatched device value yields the Key of a default KeyValuePair, which is the
            // general enum's default value rather than PluKey.
            return item.Key;
        }
        catch { return YapPresetStatusTypes.PluKey; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static YapDigiSM5500PresetStatusTypes Map(YapPresetStatusTypes presetStatusTypes)
    {
        // A general value with no entry, such as an integer cast to the enum, falls back to the
        // device PLUKey.
        return PresetStatusTypes_to_DigiSM5500PresetStatusTypes_Map.TryGetValue(presetStatusTypes,
            out YapDigiSM5500PresetStatusTypes digiSm5500PresetStatusTypes)
            ? digiSm5500PresetStatusTypes
            : YapDigiSM5500PresetStatusTypes.PLUKey;
    }
}
}
