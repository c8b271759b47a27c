/*
 * Translates field identifiers from the general YapFieldNames enum into the DPS device's
 * YapDigiDPSFieldNames enum. It does this by filling in the members that the generic EnumMapper
 * base declares as overridable. All pairings sit in a single dictionary built when an instance is
 * created. Two fixed values are supplied as the defaults for each direction: Unknown on the DPS
 * side and PluNumber on the general side. The class holds no other state and has no methods of its
 * own, so changing a translation means editing the table entries.
 */
using Synenia.Driver.YapDevice.Utils;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;

namespace Synenia.Driver.YapDigiDPSDevice.Mappers {
    /// <summary>
    /// The first type argument, YapFieldNames, is the key type of ForwardMapping and the type of
    /// ReverseDefaultValue; the second, YapDigiDPSFieldNames, is the value type of ForwardMapping
    /// and the type of DefaultValue, which fixes which side of the table each override belongs to.
    /// </summary>
    public class DpsFieldNameMapper : EnumMapper<YapFieldNames, YapDigiDPSFieldNames> {

        /// <summary>
        /// Unknown is not among the table's values, so no YapFieldNames entry maps onto it and it
        /// stays distinguishable from every real pairing.
        /// </summary>
        public override YapDigiDPSFieldNames DefaultValue => YapDigiDPSFieldNames.Unknown;
        /// <summary>
        /// PluNumber is itself a key in the table, paired with PLUNumber, so unlike the forward
        /// default this fallback names a field that has a real DPS counterpart rather than a
        /// dedicated unknown marker.
        /// </summary>
        public override YapFieldNames ReverseDefaultValue => YapFieldNames.PluNumber;

        /// <summary>
        /// The collection initializer calls Add for each pair, so a repeated key throws
        /// ArgumentException when the mapper is constructed rather than at lookup. Keys and values
        /// are both unique at present: each DPS name appears once, so reading the table backwards
        /// yields exactly one general field per DPS name, and a new pair reusing a DPS value would
        /// end that. Several pairs rename rather than copy: Description2 becomes ShopName, Gtin1
        /// becomes Barcode while Gtin2 becomes Barcode2, and Price2 becomes SecondTotalPrice. The
        /// get-only property fixes the reference, but the dictionary itself stays mutable.
        /// </summary>
        protected override System.Collections.Generic.Dictionary<YapFieldNames, YapDigiDPSFieldNames> ForwardMapping { get; } = new System.Collections.Generic.Dictionary<YapFieldNames, YapDigiDPSFieldNames>() {
            {YapFieldNames.Description1,YapDigiDPSFieldNames.CommodityName},
            {YapFieldNames.Ingredients, YapDigiDPSFieldNames.Ingredients},
            {YapFieldNames.Description2, YapDigiDPSFieldNames.ShopName},
            {YapFieldNames.Description3, YapDigiDPSFieldNames.SpecialMessage},
            {YapFieldNames.CountryOfOriginLabel, YapDigiDPSFieldNames.Place},
            {YapFieldNames.Price,YapDigiDPSFieldNames.Price},
            {YapFieldNames.PackedDate,YapDigiDPSFieldNames.PackedDate},
            {YapFieldNames.PackedTime,YapDigiDPSFieldNames.PackedTime},
            {YapFieldNames.Text1,YapDigiDPSFieldNames.Text1},
            {YapFieldNames.Text2,YapDigiDPSFieldNames.Text2},
            {YapFieldNames.Text3,YapDigiDPSFieldNames.Text3},
            {YapFieldNames.Text4,YapDigiDPSFieldNames.Text4},
            {YapFieldNames.Text5,YapDigiDPSFieldNames.Text5},
            {YapFieldNames.Text6,YapDigiDPSFieldNames.Text6},
            {YapFieldNames.Text7,YapDigiDPSFieldNames.Text7},
            {YapFieldNames.Text8,YapDigiDPSFieldNames.Text8},
            {YapFieldNames.Text9,YapDigiDPSFieldNames.Text9},
            {YapFieldNames.Text10,YapDigiDPSFieldNames.Text10},
            {YapFieldNames.Text11,YapDigiDPSFieldNames.Text11},
            {YapFieldNames.Text12,YapDigiDPSFieldNames.Text12},
            {YapFieldNames.Text13,YapDigiDPSFieldNames.Text13},
            {YapFieldNames.Text14,YapDigiDPSFieldNames.Text14},
            {YapFieldNames.Text15,YapDigiDPSFieldNames.Text15},
            {YapFieldNames.Text16,YapDigiDPSFieldNames.Text16},
            {YapFieldNames.Text17,YapDigiDPSFieldNames.Text17},
            {YapFieldNames.Text18,YapDigiDPSFieldNames.Text18},
            {YapFieldNames.Text19,YapDigiDPSFieldNames.Text19},
            {YapFieldNames.Text20,YapDigiDPSFieldNames.Text20},
            {YapFieldNames.PluXText1,YapDigiDPSFieldNames.PLUText1},
            {YapFieldNames.PluXText2,YapDigiDPSFieldNames.PLUText2},
            {YapFieldNames.PluXText3,YapDigiDPSFieldNames.PLUText3},
            {YapFieldNames.PluXText4,YapDigiDPSFieldNames.PLUText4},
            {YapFieldNames.PluXText5,YapDigiDPSFieldNames.PLUText5},
            {YapFieldNames.PluXText6,YapDigiDPSFieldNames.PLUText6},
            {YapFieldNames.PluXText7,YapDigiDPSFieldNames.PLUText7},
            {YapFieldNames.PluXText8,YapDigiDPSFieldNames.PLUText8},
            {YapFieldNames.PluXText9,YapDigiDPSFieldNames.PLUText9},
            {YapFieldNames.PluXText10,YapDigiDPSFieldNames.PLUText10},
            {YapFieldNames.PluXText11,YapDigiDPSFieldNames.PLUText11},
            {YapFieldNames.PluXText12,YapDigiDPSFieldNames.PLUText12},
            {YapFieldNames.PluXText13,YapDigiDPSFieldNames.PLUText13},
            {YapFieldNames.PluXText14,YapDigiDPSFieldNames.PLUText14},
            {YapFieldNames.PluXText15,YapDigiDPSFieldNames.PLUText15},
            {YapFieldNames.PluXText16,YapDigiDPSFieldNames.PLUText16},
            {YapFieldNames.Gtin1, YapDigiDPSFieldNames.Barcode},
            {YapFieldNames.Gtin2, YapDigiDPSFieldNames.Barcode2},
            {YapFieldNames.Gtin3, YapDigiDPSFieldNames.Barcode3},
            {YapFieldNames.Gtin4, YapDigiDPSFieldNames.Barcode4},
            {YapFieldNames.Gtin5, YapDigiDPSFieldNames.Barcode5},
            {YapFieldNames.Graphic1,YapDigiDPSFieldNames.Frame1},
            {YapFieldNames.Graphic2,YapDigiDPSFieldNames.Frame2},
            {YapFieldNames.Graphic3,YapDigiDPSFieldNames.Frame3},
            {YapFieldNames.Graphic4,YapDigiDPSFieldNames.Frame4},
            {YapFieldNames.Graphic5,YapDigiDPSFieldNames.Frame5},
            {YapFieldNames.Graphic6,YapDigiDPSFieldNames.Frame6},
            {YapFieldNames.Graphic7,YapDigiDPSFieldNames.Frame7},
            {YapFieldNames.Graphic8,YapDigiDPSFieldNames.Frame8},
            {YapFieldNames.Graphic9,YapDigiDPSFieldNames.Frame9},
            {YapFieldNames.Graphic10,YapDigiDPSFieldNames.Frame10},
            {YapFieldNames.ReferenceNumber,YapDigiDPSFieldNames.Reference},
            {YapFieldNames.Image1,YapDigiDPSFieldNames.Image1},
            {YapFieldNames.Image2,YapDigiDPSFieldNames.Image2},
            {YapFieldNames.Image3,YapDigiDPSFieldNames.Image3},
            {YapFieldNames.Image4,YapDigiDPSFieldNames.Image4},
            {YapFieldNames.Image5,YapDigiDPSFieldNames.Image5},
            {YapFieldNames.Image6,YapDigiDPSFieldNames.Image6},
            {YapFieldNames.Image7,YapDigiDPSFieldNames.Image7},
            {YapFieldNames.Image8,YapDigiDPSFieldNames.Image8},
            {YapFieldNames.Image9,YapDigiDPSFieldNames.Image9},
            {YapFieldNames.Image10,YapDigiDPSFieldNames.Image10},
            {YapFieldNames.Advertisement,YapDigiDPSFieldNames.Advertisement},
            {YapFieldNames.PluNumber,YapDigiDPSFieldNames.PLUNumber},
            {YapFieldNames.NetWeight,YapDigiDPSFieldNames.Weight},
            {YapFieldNames.Quantity,YapDigiDPSFieldNames.Quantity},
            {YapFieldNames.ScaleUnitLabel,YapDigiDPSFieldNames.QuantitySymbol},
            {YapFieldNames.LogoImageIndex,YapDigiDPSFieldNames.Logo},
            {YapFieldNames.UnitPrice,YapDigiDPSFieldNames.UnitPrice},
            {YapFieldNames.Price1,YapDigiDPSFieldNames.PriceBeforeDiscount},
            {YapFieldNames.Price1PerCompareUnit,YapDigiDPSFieldNames.UnitPriceBeforeDiscount},
            {YapFieldNames.DiscountLabel,YapDigiDPSFieldNames.DiscountValue},
            {YapFieldNames.Price2,YapDigiDPSFieldNames.SecondTotalPrice},
            {YapFieldNames.Price2PerQuantity,YapDigiDPSFieldNames.SecondUnitPrice},
            {YapFieldNames.SellByDate,YapDigiDPSFieldNames.SellByDate},
            {YapFieldNames.SellByTime,YapDigiDPSFieldNames.SellByTime},
            {YapFieldNames.PackedInstead,YapDigiDPSFieldNames.ProductionDate},
            {YapFieldNames.UsedByDate,YapDigiDPSFieldNames.UsedByDate},
            {YapFieldNames.Tare,YapDigiDPSFieldNames.Tare},
            {YapFieldNames.AveragePrice,YapDigiDPSFieldNames.AveragePrice},
            {YapFieldNames.AverageWeight,YapDigiDPSFieldNames.AverageWeight},
            {YapFieldNames.Item114,YapDigiDPSFieldNames.Slaughter},
            {YapFieldNames.Item153,YapDigiDPSFieldNames.SlaughterInCountry},
            {YapFieldNames.Item115,YapDigiDPSFieldNames.Cut},
            {YapFieldNames.Item154,YapDigiDPSFieldNames.CutInCountry},
            {YapFieldNames.Item117,YapDigiDPSFieldNames.Origin},
            {YapFieldNames.Item112,YapDigiDPSFieldNames.Born},
            {YapFieldNames.Item113,YapDigiDPSFieldNames.Fatten},
            {YapFieldNames.ItemTraceabilityType,YapDigiDPSFieldNames.TraceabilityKind},
            {YapFieldNames.ItemTraceabilityCategory,YapDigiDPSFieldNames.TraceabilityCategory},
            {YapFieldNames.ItemTraceabilityInhabits,YapDigiDPSFieldNames.TraceabilityBreed},
            {YapFieldNames.ItemTraceabilityGtin,YapDigiDPSFieldNames.TraceabilityGTIN},
            {YapFieldNames.Item150,YapDigiDPSFieldNames.TraceabilityId},
            {YapFieldNames.Item130,YapDigiDPSFieldNames.SerialNumber },
            {YapFieldNames.Item129,YapDigiDPSFieldNames.StorageTemperature}
        };
    }
}
