/*
 * Translates preset function codes between the general Yap preset function enum and the SM5500
 * device enum through one static dictionary keyed by the general enum. The forward Map does a
 * direct key lookup, while the reverse Map scans the dictionary's pairs for a matching value. Two
 * pairs of general values share a device value: PriceKey and PriceKeyInternal both give PriceKey,
 * and ForBarcodeFormatHash21 and ForBarcodeFormatHash22 both give ForBarcodeFormatHash21. So a
 * round trip through both methods need not return the starting value. Unmatched input becomes
 * Clear going to the device, and the general enum's default value coming back.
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
/// <see cref="YapDigiSM5500PresetFunctionTypes"/> and <see cref="YapPresetFunctionTypes"/>.
/// </summary>
public static class YapPresetFunctionTypesDictionaryMapper
{
    /// <summary>
    /// An explicit static constructor, even an empty one, keeps the class from being marked
    /// beforefieldinit. The dictionary initializer therefore runs on first access to the class
    /// rather than at an earlier point the runtime may choose.
    /// </summary>
    static YapPresetFunctionTypesDictionaryMapper() { }

    /// <summary>
    /// Gets a dictionary which maps between a <see cref="YapPresetFunctionTypes"/>
    /// and a corresponding <see cref="YapDigiSM5500PresetFunctionTypes"/>.
    /// </summary>
    private static Dictionary<YapPresetFunctionTypes, YapDigiSM5500PresetFunctionTypes>
        PresetFunctionTypes_to_DigiSM5500PresetFunctionTypes_Map = new Dictionary<YapPresetFunctionTypes, YapDigiSM5500PresetFunctionTypes>()
        {
            { YapPresetFunctionTypes.Clear     ,
                YapDigiSM5500PresetFunctionTypes.Clear },
            { YapPresetFunctionTypes.AdvertisementToBePrintedOut     ,
                YapDigiSM5500PresetFunctionTypes.AdvertisementToBePrintedOut },
            { YapPresetFunctionTypes.FixedPriceDiscount     ,
                YapDigiSM5500PresetFunctionTypes.FixedPriceDiscount },
            { YapPresetFunctionTypes.PricePercentageDiscount     ,
                YapDigiSM5500PresetFunctionTypes.PricePercentageDiscount },
            { YapPresetFunctionTypes.FixedUnitPrice     ,
                YapDigiSM5500PresetFunctionTypes.FixedUnitPrice },
            { YapPresetFunctionTypes.UnitPricePercentage     ,
                YapDigiSM5500PresetFunctionTypes.UnitPricePercentage },
            { YapPresetFunctionTypes.PackDateIsTodayDateAndNumbersOfDaysEntered     ,
                YapDigiSM5500PresetFunctionTypes.PackDateIsTodayDateAndNumbersOfDaysEntered },
            { YapPresetFunctionTypes.SellByDateIsTodayDateAndNumbersOfDaysEntered     ,
                YapDigiSM5500PresetFunctionTypes.SellByDateIsTodayDateAndNumbersOfDaysEntered },
            { YapPresetFunctionTypes.UnitSymbol     ,
                YapDigiSM5500PresetFunctionTypes.UnitSymbol },
            { YapPresetFunctionTypes.QuantityForNonWeighItem     ,
                YapDigiSM5500PresetFunctionTypes.QuantityForNonWeighItem },
            { YapPresetFunctionTypes.PriceChange     ,
                YapDigiSM5500PresetFunctionTypes.PriceChange },
            { YapPresetFunctionTypes.RefundItem     ,
                YapDigiSM5500PresetFunctionTypes.RefundItem },
            { YapPresetFunctionTypes.ShopNameSet     ,
                YapDigiSM5500PresetFunctionTypes.ShopNameSet },
            { YapPresetFunctionTypes.Logo     ,
                YapDigiSM5500PresetFunctionTypes.Logo },
            { YapPresetFunctionTypes.PrintSelect     ,
                YapDigiSM5500PresetFunctionTypes.PrintSelect },
            { YapPresetFunctionTypes.Subtotal     ,
                YapDigiSM5500PresetFunctionTypes.Subtotal },
            { YapPresetFunctionTypes.GrandTotal     ,
                YapDigiSM5500PresetFunctionTypes.GrandTotal },
            { YapPresetFunctionTypes.PackedQuantity     ,
                YapDigiSM5500PresetFunctionTypes.PackedQuantity },
            { YapPresetFunctionTypes.PriceMarkdown     ,
                YapDigiSM5500PresetFunctionTypes.PriceMarkdown },
            { YapPresetFunctionTypes.PricePerMarkdown     ,
                YapDigiSM5500PresetFunctionTypes.PricePerMarkdown },
            { YapPresetFunctionTypes.UpMarkdown     ,
                YapDigiSM5500PresetFunctionTypes.UpMarkdown },
            { YapPresetFunctionTypes.UpPerMarkdown     ,
                YapDigiSM5500PresetFunctionTypes.UpPerMarkdown },
            { YapPresetFunctionTypes.StoreUp     ,
                YapDigiSM5500PresetFunctionTypes.StoreUp },
            { YapPresetFunctionTypes.Place     ,
                YapDigiSM5500PresetFunctionTypes.Place },
            { YapPresetFunctionTypes.LabelFormat1     ,
                YapDigiSM5500PresetFunctionTypes.LabelFormat1 },
            { YapPresetFunctionTypes.LabelFormat2     ,
                YapDigiSM5500PresetFunctionTypes.LabelFormat2 },
            { YapPresetFunctionTypes.PrepackNonAdd     ,
                YapDigiSM5500PresetFunctionTypes.PrepackNonAdd },
            { YapPresetFunctionTypes.MainGroupNumber     ,
                YapDigiSM5500PresetFunctionTypes.MainGroupNumber },
            { YapPresetFunctionTypes.AutoPluCall     ,
                YapDigiSM5500PresetFunctionTypes.AutoPluCall },
            { YapPresetFunctionTypes.ProgramScrollSequence     ,
                YapDigiSM5500PresetFunctionTypes.ProgramScrollSequence },
            { YapPresetFunctionTypes.SetManualWeight     ,
                YapDigiSM5500PresetFunctionTypes.SetManualWeight },
            { YapPresetFunctionTypes.ItemCode     ,
                YapDigiSM5500PresetFunctionTypes.ItemCode },
            { YapPresetFunctionTypes.NetContent     ,
                YapDigiSM5500PresetFunctionTypes.NetContent },
            { YapPresetFunctionTypes.EuroCurrencySwitch     ,
                YapDigiSM5500PresetFunctionTypes.EuroCurrencySwitch },
            { YapPresetFunctionTypes.SwitchKey     ,
                YapDigiSM5500PresetFunctionTypes.SwitchKey },
            { YapPresetFunctionTypes.PriceKey     ,
                YapDigiSM5500PresetFunctionTypes.PriceKey },
            { YapPresetFunctionTypes.ReferencePLU     ,
                YapDigiSM5500PresetFunctionTypes.ReferencePLU },
            { YapPresetFunctionTypes.PriceKeyInternal     ,
                YapDigiSM5500PresetFunctionTypes.PriceKey },
            { YapPresetFunctionTypes.PLUCall     ,
                YapDigiSM5500PresetFunctionTypes.PLUCall },
            { YapPresetFunctionTypes.FlagCode     ,
                YapDigiSM5500PresetFunctionTypes.FlagCode },
            { YapPresetFunctionTypes.NoSale     ,
                YapDigiSM5500PresetFunctionTypes.NoSale },
            { YapPresetFunctionTypes.TaxInfo     ,
                YapDigiSM5500PresetFunctionTypes.TaxInfo },
            { YapPresetFunctionTypes.UnitPriceOverridePassword     ,
                YapDigiSM5500PresetFunctionTypes.UnitPriceOverridePassword },
            { YapPresetFunctionTypes.ChangeMaingGroupcodeForAutoPLUcall     ,
                YapDigiSM5500PresetFunctionTypes.ChangeMaingGroupcodeForAutoPLUcall },
            { YapPresetFunctionTypes.PluQuantityAndPercentageHalf     ,
                YapDigiSM5500PresetFunctionTypes.PluQuantityAndPercentageHalf },
            { YapPresetFunctionTypes.IngredientSelection     ,
                YapDigiSM5500PresetFunctionTypes.IngredientSelection },
            { YapPresetFunctionTypes.CustomerDiscount     ,
                YapDigiSM5500PresetFunctionTypes.CustomerDiscount },
            { YapPresetFunctionTypes.RestaurantDiscount     ,
                YapDigiSM5500PresetFunctionTypes.RestaurantDiscount },
            { YapPresetFunctionTypes.StaffDiscount     ,
                YapDigiSM5500PresetFunctionTypes.StaffDiscount },
            { YapPresetFunctionTypes.MultiSubtotal     ,
                YapDigiSM5500PresetFunctionTypes.MultiSubtotal },
            { YapPresetFunctionTypes.BlackTrading     ,
                YapDigiSM5500PresetFunctionTypes.BlackTrading },
            { YapPresetFunctionTypes.FloatingCustomer     ,
                YapDigiSM5500PresetFunctionTypes.FloatingCustomer },
            { YapPresetFunctionTypes.BatchPrinting     ,
                YapDigiSM5500PresetFunctionTypes.BatchPrinting },
            { YapPresetFunctionTypes.Born     ,
                YapDigiSM5500PresetFunctionTypes.Born },
            { YapPresetFunctionTypes.Fatten     ,
                YapDigiSM5500PresetFunctionTypes.Fatten },
            { YapPresetFunctionTypes.Slaughter     ,
                YapDigiSM5500PresetFunctionTypes.Slaughter },
            { YapPresetFunctionTypes.Cut     ,
                YapDigiSM5500PresetFunctionTypes.Cut },
            { YapPresetFunctionTypes.Reference     ,
                YapDigiSM5500PresetFunctionTypes.Reference },
            { YapPresetFunctionTypes.Origin     ,
                YapDigiSM5500PresetFunctionTypes.Origin },
            { YapPresetFunctionTypes.Traceability     ,
                YapDigiSM5500PresetFunctionTypes.Traceability },
            { YapPresetFunctionTypes.TraceabilityLink     ,
                YapDigiSM5500PresetFunctionTypes.TraceabilityLink },
            { YapPresetFunctionTypes.WeightCheckingFunction     ,
                YapDigiSM5500PresetFunctionTypes.WeightCheckingFunction },
            { YapPresetFunctionTypes.ForBarcodeFormatHash21     ,
                YapDigiSM5500PresetFunctionTypes.ForBarcodeFormatHash21 },
            { YapPresetFunctionTypes.ForBarcodeFormatHash22     ,
                YapDigiSM5500PresetFunctionTypes.ForBarcodeFormatHash21 },
            { YapPresetFunctionTypes.PluDeleteFunction     ,
                YapDigiSM5500PresetFunctionTypes.PluDeleteFunction },
        };



    /// <summary>
    /// Reverse lookup: walks the key/value pairs and returns the key of the first pair whose value
    /// equals the argument, so its cost grows with the size of the map. The JIT is told not to
    /// inline this method, so it keeps its own stack frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static YapPresetFunctionTypes Map(YapDigiSM5500PresetFunctionTypes digiSM5500PresetFunctionTypes)
    {
        // The catch returns Clear only if the scan itself throws. A device value with no entry
        // does not throw; it is handled by FirstOrDefault below.
        try
        {
            // Where two keys share the value, the key returned is whichever the dictionary's
            // enumeration yields first. For example, passing PriceKey gives back either PriceKey
            // or PriceKeyInternal, and ForBarcodeFormatHash21 gives back either
            // ForBarcodeFormatHash21 or ForBarcodeFormatHash22.
            var item = PresetFunctionTypes_to_DigiSM5500PresetFunctionTypes_Map
                .FirstOrDefault(x => x.Value == digiSM5500PresetFunctionTypes);

            // With no match, FirstOrDefault yields a default KeyValuePair, so Key is the general
            // enum's default value, not the Clear returned by the catch.
            return item.Key;
        }
        catch { return YapPresetFunctionTypes.Clear; }
    }
    /// <summary>
    /// Forward lookup: a hashed key lookup, so its cost does not grow with the map's size. For
    /// example, PriceKeyInternal maps to the device PriceKey, and mapping that result back may give
    /// PriceKey instead.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static YapDigiSM5500PresetFunctionTypes Map(YapPresetFunctionTypes presetFunctionTypes)
    {
        // TryGetValue reports a missing key by returning false instead of throwing, so a general
        // value with no entry falls through to the default below.
        if (PresetFunctionTypes_to_DigiSM5500PresetFunctionTypes_Map
            .TryGetValue(presetFunctionTypes, out YapDigiSM5500PresetFunctionTypes digiSm5500PresetFunctionTypes))
            return digiSm5500PresetFunctionTypes;

        // Any general value without an entry, including a number cast to the enum that matches no
        // named member, is sent to the device as Clear.
        return YapDigiSM5500PresetFunctionTypes.Clear;
    }
}
}
