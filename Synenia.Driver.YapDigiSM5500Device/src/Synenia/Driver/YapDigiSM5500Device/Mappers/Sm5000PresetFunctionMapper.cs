/*
 * Translates preset key functions between the shared general enum and the SM5500 device enum,
 * using one lookup table for both directions. The ForwardMapping getter supplies the forward
 * table. Map reverses it by scanning that same table for a matching device code and returning the
 * paired general function, or CustomFunction when nothing matches. DefaultValue and
 * ReverseDefaultValue are overrides handed to the EnumMapper base. The class has no fields and
 * each lookup builds its own table, so calls share no state and need no particular order.
 */
using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSM5500Device.Enums;
using Synenia.Driver.YapDevice.Utils;

namespace Synenia.Driver.YapDigiSM5500Device.Mappers
{
    /// <summary>
    /// Maps preset key functions between the general model and this scale family's codes. Forward
    /// lookups come from ForwardMapping, and Map below gives the reverse lookup.
    /// </summary>
    public class Sm5000PresetFunctionMapper : EnumMapper<YapPresetFunctionTypes, YapDigiSM5500PresetFunctionTypes>
    {
        /// <summary>
        /// Device code used when a general function has no entry in ForwardMapping.
        /// </summary>
        public override YapDigiSM5500PresetFunctionTypes DefaultValue => YapDigiSM5500PresetFunctionTypes.Clear;
        /// <summary>
        /// General function declared as the reverse default. Map below does not use it: it returns
        /// CustomFunction for unknown device codes.
        /// </summary>
        public override YapPresetFunctionTypes ReverseDefaultValue => YapPresetFunctionTypes.Clear;

        /// <summary>
        /// The getter builds a new dictionary on every access, so each Map call allocates the whole
        /// table again before scanning it.
        /// </summary>
        protected override Dictionary<YapPresetFunctionTypes, YapDigiSM5500PresetFunctionTypes> ForwardMapping
        {
            // Both directions read this one table, so a new preset function needs only one pair
            // here to be mappable each way. Most pairs join values of the same name in the two
            // enums. Where device codes repeat, a pair's position matters, because Map takes the
            // first match. Each access returns a fresh instance, so a caller that adds or removes
            // entries on the returned dictionary changes only its own copy, not later lookups.
            get
            {
                // Keys must be unique, or the initializer throws ArgumentException. Values may
                // repeat: PriceKey2 shares PriceKey's device code, and ForBarcodeFormatHash20
                // shares ForBarcodeFormatHash21's. That makes the forward direction many-to-one.
                return new Dictionary<YapPresetFunctionTypes, YapDigiSM5500PresetFunctionTypes>()
            {
                    {YapPresetFunctionTypes.Clear, YapDigiSM5500PresetFunctionTypes.Clear},
                    {YapPresetFunctionTypes.AdvertisementToBePrintedOut, YapDigiSM5500PresetFunctionTypes.AdvertisementToBePrintedOut},
                    {YapPresetFunctionTypes.FixedPriceDiscount, YapDigiSM5500PresetFunctionTypes.FixedPriceDiscount},
                    {YapPresetFunctionTypes.PricePercentageDiscount, YapDigiSM5500PresetFunctionTypes.PricePercentageDiscount},
                    {YapPresetFunctionTypes.FixedUnitPrice, YapDigiSM5500PresetFunctionTypes.FixedUnitPrice},
                    {YapPresetFunctionTypes.UnitPricePercentage, YapDigiSM5500PresetFunctionTypes.UnitPricePercentage},
                    {YapPresetFunctionTypes.PackDateIsTodayDateAndNumbersOfDaysEntered, YapDigiSM5500PresetFunctionTypes.PackDateIsTodayDateAndNumbersOfDaysEntered},
                    {YapPresetFunctionTypes.SellByDateIsTodayDateAndNumbersOfDaysEntered, YapDigiSM5500PresetFunctionTypes.SellByDateIsTodayDateAndNumbersOfDaysEntered},
                    {YapPresetFunctionTypes.UnitSymbol, YapDigiSM5500PresetFunctionTypes.UnitSymbol},
                    {YapPresetFunctionTypes.QuantityForNonWeighItem, YapDigiSM5500PresetFunctionTypes.QuantityForNonWeighItem},
                    {YapPresetFunctionTypes.PriceChange, YapDigiSM5500PresetFunctionTypes.PriceChange},
                    {YapPresetFunctionTypes.RefundItem, YapDigiSM5500PresetFunctionTypes.RefundItem},
                    {YapPresetFunctionTypes.ShopNameSet, YapDigiSM5500PresetFunctionTypes.ShopNameSet},
                    {YapPresetFunctionTypes.Logo, YapDigiSM5500PresetFunctionTypes.Logo},
                    {YapPresetFunctionTypes.PrintSelect, YapDigiSM5500PresetFunctionTypes.PrintSelect},
                    {YapPresetFunctionTypes.Subtotal, YapDigiSM5500PresetFunctionTypes.Subtotal},
                    {YapPresetFunctionTypes.GrandTotal, YapDigiSM5500PresetFunctionTypes.GrandTotal},
                    {YapPresetFunctionTypes.PackedQuantity, YapDigiSM5500PresetFunctionTypes.PackedQuantity},
                    {YapPresetFunctionTypes.PriceMarkdown, YapDigiSM5500PresetFunctionTypes.PriceMarkdown},
                    {YapPresetFunctionTypes.PricePerMarkdown, YapDigiSM5500PresetFunctionTypes.PricePerMarkdown},
                    {YapPresetFunctionTypes.UpMarkdown, YapDigiSM5500PresetFunctionTypes.UpMarkdown},
                    {YapPresetFunctionTypes.UpPerMarkdown, YapDigiSM5500PresetFunctionTypes.UpPerMarkdown},
                    {YapPresetFunctionTypes.StoreUp, YapDigiSM5500PresetFunctionTypes.StoreUp},
                    {YapPresetFunctionTypes.Place, YapDigiSM5500PresetFunctionTypes.Place},
                    {YapPresetFunctionTypes.LabelFormat1, YapDigiSM5500PresetFunctionTypes.LabelFormat1},
                    {YapPresetFunctionTypes.LabelFormat2, YapDigiSM5500PresetFunctionTypes.LabelFormat2},
                    {YapPresetFunctionTypes.PrepackNonAdd, YapDigiSM5500PresetFunctionTypes.PrepackNonAdd},
                    {YapPresetFunctionTypes.MainGroupNumber, YapDigiSM5500PresetFunctionTypes.MainGroupNumber},
                    {YapPresetFunctionTypes.AutoPluCall, YapDigiSM5500PresetFunctionTypes.AutoPluCall},
                    {YapPresetFunctionTypes.ProgramScrollSequence, YapDigiSM5500PresetFunctionTypes.ProgramScrollSequence},
                    {YapPresetFunctionTypes.SetManualWeight, YapDigiSM5500PresetFunctionTypes.SetManualWeight},
                    {YapPresetFunctionTypes.ItemCode, YapDigiSM5500PresetFunctionTypes.ItemCode},
                    {YapPresetFunctionTypes.NetContent, YapDigiSM5500PresetFunctionTypes.NetContent},
                    {YapPresetFunctionTypes.EuroCurrencySwitch, YapDigiSM5500PresetFunctionTypes.EuroCurrencySwitch},
                    {YapPresetFunctionTypes.SwitchKey, YapDigiSM5500PresetFunctionTypes.SwitchKey},
                    {YapPresetFunctionTypes.PriceKey, YapDigiSM5500PresetFunctionTypes.PriceKey},
                    {YapPresetFunctionTypes.ReferencePLU, YapDigiSM5500PresetFunctionTypes.ReferencePLU},
                    {YapPresetFunctionTypes.PriceKey2, YapDigiSM5500PresetFunctionTypes.PriceKey},
                    {YapPresetFunctionTypes.PLUCall, YapDigiSM5500PresetFunctionTypes.PLUCall},
                    {YapPresetFunctionTypes.FlagCode, YapDigiSM5500PresetFunctionTypes.FlagCode},
                    {YapPresetFunctionTypes.NoSale, YapDigiSM5500PresetFunctionTypes.NoSale},
                    {YapPresetFunctionTypes.TaxInfo, YapDigiSM5500PresetFunctionTypes.TaxInfo},
                    {YapPresetFunctionTypes.UnitPriceOverridePassword, YapDigiSM5500PresetFunctionTypes.UnitPriceOverridePassword},
                    {YapPresetFunctionTypes.ChangeMaingGroupcodeForAutoPLUcall, YapDigiSM5500PresetFunctionTypes.ChangeMaingGroupcodeForAutoPLUcall},
                    {YapPresetFunctionTypes.PluQuantityAndPercentageHalf, YapDigiSM5500PresetFunctionTypes.PluQuantityAndPercentageHalf},
                    {YapPresetFunctionTypes.IngredientSelection, YapDigiSM5500PresetFunctionTypes.IngredientSelection},
                    {YapPresetFunctionTypes.CustomerDiscount, YapDigiSM5500PresetFunctionTypes.CustomerDiscount},
                    {YapPresetFunctionTypes.RestaurantDiscount, YapDigiSM5500PresetFunctionTypes.RestaurantDiscount},
                    {YapPresetFunctionTypes.StaffDiscount, YapDigiSM5500PresetFunctionTypes.StaffDiscount},
                    {YapPresetFunctionTypes.MultiSubtotal, YapDigiSM5500PresetFunctionTypes.MultiSubtotal},
                    {YapPresetFunctionTypes.BlackTrading, YapDigiSM5500PresetFunctionTypes.BlackTrading},
                    {YapPresetFunctionTypes.FloatingCustomer, YapDigiSM5500PresetFunctionTypes.FloatingCustomer},
                    {YapPresetFunctionTypes.BatchPrinting, YapDigiSM5500PresetFunctionTypes.BatchPrinting},
                    {YapPresetFunctionTypes.Born, YapDigiSM5500PresetFunctionTypes.Born},
                    {YapPresetFunctionTypes.Fatten, YapDigiSM5500PresetFunctionTypes.Fatten},
                    {YapPresetFunctionTypes.Slaughter, YapDigiSM5500PresetFunctionTypes.Slaughter},
                    {YapPresetFunctionTypes.Cut, YapDigiSM5500PresetFunctionTypes.Cut},
                    {YapPresetFunctionTypes.Reference, YapDigiSM5500PresetFunctionTypes.Reference},
                    {YapPresetFunctionTypes.Origin, YapDigiSM5500PresetFunctionTypes.Origin},
                    {YapPresetFunctionTypes.Traceability, YapDigiSM5500PresetFunctionTypes.Traceability},
                    {YapPresetFunctionTypes.TraceabilityLink, YapDigiSM5500PresetFunctionTypes.TraceabilityLink},
                    {YapPresetFunctionTypes.WeightCheckingFunction, YapDigiSM5500PresetFunctionTypes.WeightCheckingFunction},
                    {YapPresetFunctionTypes.ForBarcodeFormatHash21, YapDigiSM5500PresetFunctionTypes.ForBarcodeFormatHash21},
                    {YapPresetFunctionTypes.ForBarcodeFormatHash20, YapDigiSM5500PresetFunctionTypes.ForBarcodeFormatHash21},
                    {YapPresetFunctionTypes.PluDeleteFunction, YapDigiSM5500PresetFunctionTypes.PluDeleteFunction},
                    {YapPresetFunctionTypes.MultipleLanguage, YapDigiSM5500PresetFunctionTypes.MultipleLanguage},
                    {YapPresetFunctionTypes.PrintContainerWeight, YapDigiSM5500PresetFunctionTypes.PrintContainerWeight},
                    {YapPresetFunctionTypes.OwnContainer, YapDigiSM5500PresetFunctionTypes.OwnContainer },
                    {YapPresetFunctionTypes.Menu, YapDigiSM5500PresetFunctionTypes.Menu },
                    {YapPresetFunctionTypes.CustomFunction, YapDigiSM5500PresetFunctionTypes.CustomFunction}
                };
            }
        }

        /// <summary>
        /// Reverse lookup by a linear scan over the values. When two general functions share a
        /// device code (PriceKey/PriceKey2, Hash20/Hash21), the result is whichever entry First
        /// meets first. Reordering these entries can therefore change which general function comes
        /// back.
        /// </summary>
        public override YapPresetFunctionTypes Map(YapDigiSM5500PresetFunctionTypes value)
        {
            // First throws InvalidOperationException when no entry has this device code. That
            // exception is the only signal for "unknown code".
            try
            {
                // ForwardMapping is read once per call, and the lambda compares each pair's device
                // code with value. Assuming enumeration follows the initializer order,
                // Map(PriceKey) meets PriceKey before PriceKey2 and returns PriceKey. So PriceKey2
                // mapped forward and back comes out as PriceKey, and ForBarcodeFormatHash20
                // likewise comes back as ForBarcodeFormatHash21. A device CustomFunction matches
                // its own entry and yields CustomFunction, the same result the catch branch gives
                // an unknown code. Callers therefore cannot tell those two cases apart from the
                // return value.
                return ForwardMapping.First(m => m.Value == value).Key;
            }
            catch (System.InvalidOperationException)
            {
                // Unknown device codes become CustomFunction rather than Clear, so they are not
                // taken for a cleared key.
                return YapPresetFunctionTypes.CustomFunction;
            }
        }
    }
}
