/*
 * Builds a digi PLU file from one PLU data-update record. Scalar fields are copied directly, and
 * grouped fields (texts and barcode format, quantity and price, dates, label formats, discount,
 * free barcode data, subcodes) are handled by private helpers that each write into the same target
 * instance. Most optional source values are applied only when present, so the target keeps its
 * defaults otherwise. Several helpers spread sparse, numbered source lists into fixed slot
 * positions. The label, barcode-format and quantity-symbol conversions throw ArgumentException
 * when a source value has no matching target enum member.
 */
using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.Api.Executor.Utils;
using Synenia.Driver.Api.Extensions;
using Synenia.Driver.Api.Models.DataUpdate;
using Synenia.Driver.Api.Models.DataUpdate.Plus;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile
{
    /// <summary>
    /// Has no fields and builds a fresh target on every call, so one instance can convert any
    /// number of records.
    /// </summary>
    public class DataUpdatePluToDigiPluFileConverter : IFileConverter<DataUpdatePlu, YapDigiPLUFile>
    {
        public YapDigiPLUFile Convert(DataUpdatePlu source)
        {
            var file = new YapDigiPLUFile
            {
                PLUNumber = source.Number
            };

            // For a deletion only the PLU number and the delete flag are filled in, and none of
            // the helpers below run.
            if (source.IsDeleted)
            {
                file.FlagForDeleting = true;
                return file;
            }

            file.UseTraceability = source.UseTraceability;
            file.ProductionDate = source.ProductionDate;
            // A 13-character EAN has its last position, the EAN-13 check digit, replaced with '0',
            // so 4012345678901 becomes 4012345678900. The altered string is also written back onto
            // the source object, so callers see the change. Other lengths pass through unchanged.
            if (source.Ean.Count() == 13)
            {
                var sb = new System.Text.StringBuilder(source.Ean);
                sb[12] = '0';
                source.Ean = sb.ToString();
            }
            file.EANData = source.Ean;

            // Without a main group the code 997 is used.
            if (!source.MainGroup.HasValue)
                file.MainGroupCode = 997;
            else
                file.MainGroupCode = source.MainGroup.Value;

            if (source.MainGroup.HasValue)
                file.MainGroupCode = source.MainGroup.Value;


            // Beef labelling follows the same traceability flag as UseTraceability.
            file.BeefLabeling = source.UseTraceability;

            // These helpers write separate fields of the target, so their order here does not
            // change the result.
            ConvertDescription(source, file);
            ConvertQuantityFields(source, file);
            ConvertDateFields(source, file);
            ConvertLabelFormats(source, file);

            file.LinkedTexts = LinkedElementHelper.MapToNumberList(source.LinkedTexts, 20, 0);
            file.Images = LinkedElementHelper.MapToNumberList(source.LinkedImages, 10, 0);

            if (source.LinkedShop.HasValue)
                file.ShopCode = source.LinkedShop.Value;
            if (source.LinkedProductionPlaceNumber.HasValue)
                file.ProductionPlaceNumber = source.LinkedProductionPlaceNumber.Value;
            if (source.LinkedStorageTemperatureNumber.HasValue)
                file.LinkedStorageTemperatureNumber = source.LinkedStorageTemperatureNumber.Value;
            if (source.ContainerNumber.HasValue)
                file.ContainerTableNumber = source.ContainerNumber.Value;
            // Appends six slots, for link numbers 1 to 6, after anything the target list already
            // holds. It is skipped when the source list is null or empty.
            if (source.LinkedBarcodes?.Any() == true)
                file.AdditionalBarcodeFormats.AddRange(ConvertAdditionalBarcodeFormats(source.LinkedBarcodes));
            if (source.TaxNumber.HasValue)
                file.TaxNumber = source.TaxNumber.Value;

            // Missing weight limits and a missing second price become 0 rather than keeping target
            // defaults.
            file.MaxWeight = source.MaxWeight ?? 0;
            file.MinWeight = source.MinWeight ?? 0;

            file.SecondPrice = source.SecondPrice ?? 0;

            ConvertDiscount(file, source);
            ConvertPluAdditionalBarcodeData(file, source);
            ConvertPluSubcode(file, source);

            return file;
        }

        /// <summary>
        /// Returns early for the None type, leaving file.Discount at its defaults. Otherwise each
        /// optional threshold or date falls back to the value already in file.Discount, while the
        /// day set, discount type and markdown type are always overwritten.
        /// </summary>
        private void ConvertDiscount(YapDigiPLUFile file, DataUpdatePlu source)
        {
            if (source.DiscountType == DataUpdatePluDiscountType.None)
                return;

            file.Discount.DiscountDays = ConvertDiscountDays(source.DiscountDays);
            file.Discount.DiscountForFirstLimit = source.DiscountForFirstThreshold ??
                                                  file.Discount.DiscountForFirstLimit;
            file.Discount.DiscountForSecondLimit = source.DiscountForSecondThreshold ??
                                                   file.Discount.DiscountForSecondLimit;
            file.Discount.DiscountType = EnumUtils.Map<YapDiscountTypes>(source.DiscountType);
            file.Discount.EndDate = source.DiscountEndDate ?? file.Discount.EndDate;
            file.Discount.FirstLimit = source.FirstDiscountThreshold ?? file.Discount.FirstLimit;

            file.Discount.MarkdownType = EnumUtils.Map<YapMarkdownTypes>(source.DiscountMarkdownType);
            file.Discount.SecondLimit = source.SecondDiscountThreshold ?? file.Discount.SecondLimit;
            file.Discount.StartDate = source.DiscountStartDate ?? file.Discount.StartDate;
        }

        /// <summary>
        /// Each single weekday maps by name; a value matched by no case reaches the final return.
        /// </summary>
        private YapDiscountDays ConvertDiscountDays(DataUpdatePluDiscountDays discountDays)
        {
            switch (discountDays)
            {
                case DataUpdatePluDiscountDays.Monday:
                    return YapDiscountDays.Monday;
                case DataUpdatePluDiscountDays.Tuesday:
                    return YapDiscountDays.Tuesday;
                case DataUpdatePluDiscountDays.Wednesday:
                    return YapDiscountDays.Wednesday;
                case DataUpdatePluDiscountDays.Thursday:
                    return YapDiscountDays.Thursday;
                case DataUpdatePluDiscountDays.Friday:
                    return YapDiscountDays.Friday;
                case DataUpdatePluDiscountDays.Saturday:
                    return YapDiscountDays.Saturday;
                case DataUpdatePluDiscountDays.Sunday:
                    return YapDiscountDays.Sunday;
                case DataUpdatePluDiscountDays.All:
                    return YapDiscountDays.None;
            }
            return YapDiscountDays.All;
        }

        /// <summary>
        /// Labels 1 and 2 are looked up by number among Standard links, and subtotal and grand
        /// total by number 1 of their own type. The first match wins, and a missing link yields
        /// Label1 through ConvertLabel.
        /// </summary>
        private void ConvertLabelFormats(DataUpdatePlu source, YapDigiPLUFile file)
        {
            file.Label1Format = ConvertLabel(source.LinkedLabels.FirstOrDefault(m => m.Number == 1 && m.Type == LinkedLabelType.Standard));
            file.Label2Format = ConvertLabel(source.LinkedLabels.FirstOrDefault(m => m.Number == 2 && m.Type == LinkedLabelType.Standard));
            file.LabelSubTotalFormat = ConvertLabel(source.LinkedLabels.FirstOrDefault(m => m.Number == 1 && m.Type == LinkedLabelType.SubTotal));
            file.LabelGrantTotalFormat = ConvertLabel(source.LinkedLabels.FirstOrDefault(m => m.Number == 1 && m.Type == LinkedLabelType.GrandTotal));
        }

        private static void ConvertDescription(DataUpdatePlu source, YapDigiPLUFile file)
        {
            // Barcode format and right-side data are set only when present, but the three text
            // fields are always converted.
            if (source.BarcodeFormat.HasValue)
                file.BarcodeFormat = ConvertBarcodeFormat(source.BarcodeFormat.Value);

            if (source.BarcodeRightSideData.HasValue)
                file.BarcodeRightSide = EnumUtils.Map<YapBarcodeRightSideTypes>(source.BarcodeRightSideData.Value);

            file.CommodityTexts = source.Name.ToDigiString();
            file.SpecialMessages = source.AdditionalInfo.ToDigiString();
            file.Ingredients = source.Ingredients.ToDigiString();
        }


        /// <summary>
        /// EAN128 is the one special case and maps to Code128. Every other format needs a target
        /// member of exactly the same name, or Enum.Parse throws ArgumentException.
        /// </summary>
        private static YapBarcodeFormatTypes ConvertBarcodeFormat(DataUpdatePluBarcodeFormat barcodeFormat)
        {
            var formatAsString = barcodeFormat.ToString();
            if (barcodeFormat == DataUpdatePluBarcodeFormat.EAN128)
                return YapBarcodeFormatTypes.Code128;
            return (YapBarcodeFormatTypes) System.Enum.Parse(typeof(YapBarcodeFormatTypes), formatAsString);
        }

        /// <summary>
        /// Lazily yields exactly six entries: position i-1 holds the link numbered i, or null when
        /// no link has that number. With duplicate numbers the first link wins, and a missing Value
        /// becomes barcode number 0.
        /// </summary>
        private IEnumerable<YapDigiAdditionalBarcodeFormat> ConvertAdditionalBarcodeFormats(IEnumerable<LinkedBarcodeFormat> linkedBarcodes)
        {
            for (var i = 1; i <= 6; i++)
            {
                var format = linkedBarcodes?.FirstOrDefault(m => m.Number == i);
                if (format == null)
                {
                    yield return null;
                    continue;
                }

                yield return new YapDigiAdditionalBarcodeFormat
                {
                    BarcodeNumber = format.Value ?? 0,
                    EAN13Data = format.Ean13Data,
                    EAN13RightSide = EnumUtils.Map<YapBarcodeRightSideTypes>(format.Ean13RightSide),
                    BarcodeType = EnumUtils.Map<YapBarcodeTypes>(format.BarcodeType),
                    EAN13Type = EnumUtils.Map<YapBarcodeFormatTypes>(format.Ean13BarcodeFormat)
                };
            }
        }

        private static void ConvertQuantityFields(DataUpdatePlu source, YapDigiPLUFile file)
        {
            file.IsWeighted = source.IsWeighted;
            file.PLUTare = source.Tare;
            // Temperature limits keep the target's defaults when the source leaves them empty.
            if (source.StorageTemperatureMin.HasValue)
                file.StorageTemperatureFirstLimit = source.StorageTemperatureMin.Value;
            if (source.StorageTemperatureMax.HasValue)
                file.StorageTemperatureSecondLimit = source.StorageTemperatureMax.Value;
            file.UnitPrice = source.UnitPrice;
            // The check reads the unit the feed gives the price in.
            // With a 100 g base a price of 150 becomes 1500 per kg.
            if (source.UnitPriceBase == DataUpdateUnitPriceBase.PriceBasedPer100G)
                file.UnitPrice *= 10;
            
            // Always kg, in line with the scaling above that turns a per-100 g price into a per-kg
            // one.
            file.UnitPriceBased = YapUnitPriceBasedTypes.UnitPriceBased_kg;
            
            file.Quantity = source.Quantity;
            // The quantity symbol is matched to the target enum by name, ignoring case. A name
            // with no counterpart makes Enum.Parse throw ArgumentException.
            file.QuantitySymbolType =
                (YapQuantitySymbolTypes)System.Enum.Parse(typeof(YapQuantitySymbolTypes),
                    source.QuantitySymbol.ToString(), true);
        }

        /// <summary>
        /// Dates are set only when present, and times keep the target's current value when null.
        /// Both enabled flags and the sell-by date source are always copied.
        /// </summary>
        private static void ConvertDateFields(DataUpdatePlu source, YapDigiPLUFile file)
        {
            if (source.PackedDate.HasValue)
                file.PackedDate = source.PackedDate.Value;
            if (source.SellByDate.HasValue)
                file.SellByDate = source.SellByDate.Value;
            if (source.UseByDate.HasValue)
                file.UsedByDate = source.UseByDate.Value;

            file.SellByTimeEnabled = source.SellByTimeEnabled;
            file.SellByTime = source.SellByTime ?? file.SellByTime;
            file.SellByDateSource = EnumUtils.Map<YapSellByDateSource>(source.SellByDateSource);
            file.PackedTimeEnabled = source.PackedTimeEnabled;
            file.PackedTime = source.PackedTime ?? file.PackedTime;
        }

        /// <summary>
        /// A null label, or one without a value, gives Label1. Otherwise the value gets an F
        /// prefix, so 3 becomes the key F3, which is parsed case-insensitively. A key that does not
        /// parse or does not name a defined member throws ArgumentException, which aborts the whole
        /// conversion.
        /// </summary>
        private YapLabelTypes ConvertLabel(LinkedLabel label)
        {
            if (label == null || !label.Value.HasValue)
                return YapLabelTypes.Label1;

            var labelKey = "F" + label.Value;

            if (EnumUtils.TryParse<YapLabelTypes>(labelKey, true, out var yapLabel))
            {
                if (!System.Enum.IsDefined(typeof(YapLabelTypes), yapLabel))
                    throw new System.ArgumentException($"YapLabelType '{labelKey}' not found");
                return yapLabel;
            }
            
            throw new System.ArgumentException($"YapLabelType '{labelKey}' not found");
        }

        /// <summary>
        /// The eight free codes take source entries numbered 0 to 7, so FreeCode1 holds number 0
        /// and FreeCode8 holds number 7.
        /// </summary>
        private void ConvertPluAdditionalBarcodeData(YapDigiPLUFile file, DataUpdatePlu source)
        {
            file.AdditionalBarcodeData.FreeCode1 = ConvertAdditionalBarcode(source, 0);
            file.AdditionalBarcodeData.FreeCode2 = ConvertAdditionalBarcode(source, 1);
            file.AdditionalBarcodeData.FreeCode3 = ConvertAdditionalBarcode(source, 2);
            file.AdditionalBarcodeData.FreeCode4 = ConvertAdditionalBarcode(source, 3);
            file.AdditionalBarcodeData.FreeCode5 = ConvertAdditionalBarcode(source, 4);
            file.AdditionalBarcodeData.FreeCode6 = ConvertAdditionalBarcode(source, 5);
            file.AdditionalBarcodeData.FreeCode7 = ConvertAdditionalBarcode(source, 6);
            file.AdditionalBarcodeData.FreeCode8 = ConvertAdditionalBarcode(source, 7);
        }

        /// <summary>
        /// Returns the value of the first entry with the given number, or an empty string when the
        /// list is null or has no such entry.
        /// </summary>
        private string ConvertAdditionalBarcode(DataUpdatePlu source, int number)
        {
            var data = source.AdditionalBarcodeData?.Where(p => p.Number == number).FirstOrDefault();
            return data == null ? string.Empty : data.Value;
        }

        /// <summary>
        /// Appends one subcode per source entry, in source order, after any already in the target
        /// list. The foreach requires PluSubcodes to be non-null.
        /// </summary>
        private void ConvertPluSubcode(YapDigiPLUFile file, DataUpdatePlu source)
        {
            foreach (var pluSubcode in source.PluSubcodes)
            {
                var yapDigiPluSubcodeFile = new YapDigiPluSubcodeFile
                {
                    SubcodeNumber = pluSubcode.SubcodeNumber,
                    Price = pluSubcode.Price
                };
                file.PluSubcodes.Add(yapDigiPluSubcodeFile);
            }
        }
    }
}
