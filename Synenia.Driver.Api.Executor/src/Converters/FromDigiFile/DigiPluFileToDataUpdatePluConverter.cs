/*
 * Builds a DataUpdatePlu from a scale PLU record in stages. Convert first copies identity and
 * basic fields. Private helpers then fill the description and barcode format, the quantity and
 * price, the date fields and the linked labels. Convert itself adds the linked texts and images
 * and any production place or container, and finally calls the helpers for the discount,
 * additional barcode codes and subcodes. Every helper writes into the same result object. In most
 * fields a zero, negative, blank or sentinel source value leaves the target unset or null instead
 * of being copied.
 */
using Synenia.Driver.Api.Executor.Utils;
using System;
using Synenia.Driver.Api.Extensions;
using Synenia.Driver.Api.Models.Common;
using Synenia.Driver.Api.Models.DataUpdate;
using Synenia.Driver.Api.Models.DataUpdate.Plus;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile
{
    /// <summary>
    ///     Конвертер из <see cref="YapDigiPLUFile" /> в <see cref="DataUpdatePlu" />
    /// </summary>
    public class DigiPluFileToDataUpdatePluConverter : IFileConverter<YapDigiPLUFile, DataUpdatePlu>
    {
        /// <summary>
        /// Преобразовать
        /// </summary>
        /// <param name="source">Источник</param>
        /// <returns>Конвертированный PLU</returns>
        public DataUpdatePlu Convert(YapDigiPLUFile source)
        {
            var result = new DataUpdatePlu
            {
                Number = source.PLUNumber,
                Ean = source.EANData,
                MainGroup = source.MainGroupCode,
                UseTraceability = source.BeefLabeling
            };

            result.Number = source.PLUNumber;
            result.Ean = source.EANData;
            result.MainGroup = source.MainGroupCode;
            result.UseTraceability = source.BeefLabeling;
            result.TaxNumber = source.TaxNumber;
            result.ProductionDate = source.ProductionDate;
            result.MinWeight = source.MinWeight;
            result.MaxWeight = source.MaxWeight;
            result.SecondPrice = source.SecondPrice;

            // These four helpers write disjoint groups of fields, so their order does not change
            // the result; LinkedLabels is filled only by ConvertLabelFormats.
            ConvertDescription(result, source);
            ConvertQuantityFields(result, source);
            ConvertDateFields(result, source);
            ConvertLabelFormats(result, source);

            // Slot positions become one-based numbers and zero entries are skipped, so each link
            // keeps its slot number. For example, LinkedTexts [0, 7, 3] yields (Number 2, Value 7)
            // and (Number 3, Value 3).
            for (var i = 0; i < source.LinkedTexts.Count; i++)
            {
                if (source.LinkedTexts[i] != 0)
                {
                    result.LinkedTexts.Add(new LinkedElement()
                    {
                        Number = i + 1,
                        Value = source.LinkedTexts[i]
                    });
                }
            }

            // Images follow the same rule as linked texts: a non-zero entry at index i is linked
            // as number i + 1.
            for (var i = 0; i < source.Images.Count; i++)
            {
                if (source.Images[i] != 0)
                {
                    result.LinkedImages.Add(new LinkedElement()
                    {
                        Number = i + 1,
                        Value = source.Images[i]
                    });
                }
            }

            // Only positive numbers are linked; zero or a negative number leaves the production
            // place or container unset.
            if (source.ProductionPlaceNumber > 0)
                result.LinkedProductionPlaceNumber = source.ProductionPlaceNumber;

            if (source.ContainerTableNumber > 0)
                result.ContainerNumber = source.ContainerTableNumber;

            ConvertDiscount(result, source);
            ConvertPluAdditionalBarcodeData(result, source);
            ConvertPluSubcode(result, source);

            return result;
        }

        /// <summary>
        /// A missing discount, or one of type DiscountOff, returns before any discount field is
        /// written, so all of them keep their defaults.
        /// </summary>
        private void ConvertDiscount(DataUpdatePlu plu, YapDigiPLUFile source)
        {
            if (source.Discount == null || source.Discount.DiscountType == YapDiscountTypes.DiscountOff)
            {
                return;
            }

            plu.DiscountDays = ConvertDiscountDays(source.Discount.DiscountDays);
            plu.DiscountForFirstThreshold = source.Discount.DiscountForFirstLimit;
            plu.DiscountForSecondThreshold = source.Discount.DiscountForSecondLimit;
            plu.DiscountType = EnumUtils.Map<DataUpdatePluDiscountType>(source.Discount.DiscountType);
            plu.DiscountEndDate = source.Discount.EndDate;
            plu.FirstDiscountThreshold = source.Discount.FirstLimit;
            plu.DiscountMarkdownType = EnumUtils.Map<DataUpdatePluMarkdownType>(source.Discount.MarkdownType);
            plu.SecondDiscountThreshold = source.Discount.SecondLimit;
            plu.DiscountStartDate = source.Discount.StartDate;
        }

        /// <summary>
        /// Unlike the switches in the job batch converter, an unlisted day value does not throw but
        /// maps to NONE. Anything maps to EVERYDAY.
        /// </summary>
        private DataUpdatePluDiscountDays ConvertDiscountDays(YapDiscountDays discountDays)
        {
            switch (discountDays)
            {
                    case YapDiscountDays.Anything:
                        return DataUpdatePluDiscountDays.EVERYDAY;
                    case YapDiscountDays.Monday:
                        return DataUpdatePluDiscountDays.MONDAY;
                    case YapDiscountDays.Tuesday:
                        return DataUpdatePluDiscountDays.TUESDAY;
                    case YapDiscountDays.Wednesday:
                        return DataUpdatePluDiscountDays.WEDNESDAY;
                    case YapDiscountDays.Thursday:
                        return DataUpdatePluDiscountDays.THURSDAY;
                    case YapDiscountDays.Friday:
                        return DataUpdatePluDiscountDays.FRIDAY;
                    case YapDiscountDays.Saturday:
                        return DataUpdatePluDiscountDays.SATURDAY;
                    case YapDiscountDays.Sunday:
                        return DataUpdatePluDiscountDays.SUNDAY;
                    default:
                        return DataUpdatePluDiscountDays.NONE;
            }
        }

        /// <summary>
        /// Label 1 and label 2 are standard labels numbered 1 and 2. The subtotal and grand total
        /// formats are both numbered 1 and are told apart only by their LinkedLabelType.
        /// </summary>
        private void ConvertLabelFormats(DataUpdatePlu source, YapDigiPLUFile file)
        {
            ConvertLabel(source, file.Label1Format, 1);
            ConvertLabel(source, file.Label2Format, 2);
            ConvertLabel(source, file.LabelSubTotalFormat, 1, LinkedLabelType.SubTotal);
            ConvertLabel(source, file.LabelGrantTotalFormat, 1, LinkedLabelType.GrandTotal);
        }

        private void ConvertLabel(DataUpdatePlu source, YapLabelTypes yapLabelType, int number, LinkedLabelType type = LinkedLabelType.Standard)
        {
            var label = new LinkedLabel();
            
            int value;
            // The label value is parsed from the enum member's name after its first character, so
            // a name of one letter followed by digits gives those digits. If the rest is not an
            // integer, TryParse fails and leaves value at 0. That case and a parsed 0 both skip
            // the label.
            int.TryParse(yapLabelType.ToString().Substring(1), out value);
            if (value != 0)
            {
                label.Number = number;
                label.Type = type;
                label.Value = value;
                source.LinkedLabels.Add(label);
            }
        }

        private static void ConvertDescription(DataUpdatePlu source, YapDigiPLUFile file)
        {
            // These are direct numeric casts between enums, so each source value lands on the
            // target member with the same underlying number. A number with no target member is
            // carried over as a bare value.
            source.BarcodeFormat = (DataUpdatePluBarcodeFormat) file.BarcodeFormat;
            source.BarcodeRightSideData = (DataUpdatePluBarcodeRightSideData?) file.BarcodeRightSide;
            source.Name = file.CommodityTexts.FromDigiString();
            source.AdditionalInfo = file.SpecialMessages.FromDigiString();
            source.Ingredients = file.Ingredients.FromDigiString();
        }

        private static void ConvertQuantityFields(DataUpdatePlu source, YapDigiPLUFile file)
        {
            source.IsWeighted = file.IsWeighted;
            source.Tare = file.PLUTare;

            // The temperature limits are copied unless they equal exactly -127 and 127
            // respectively; at those values the minimum or maximum stays unset. For example, a
            // first limit of -5 is copied as the minimum.
            if (file.StorageTemperatureFirstLimit != -127)
                source.StorageTemperatureMin = file.StorageTemperatureFirstLimit;

            if (file.StorageTemperatureSecondLimit != 127)
                source.StorageTemperatureMax = file.StorageTemperatureSecondLimit;

            // The unit price is cast to int, which truncates any fractional part if the source
            // type has one. The price base is always reported as KG.
            source.UnitPrice = (int)file.UnitPrice;
            source.UnitPriceBase = DataUpdateUnitPriceBase.KG;
            file.UnitPriceBased = YapUnitPriceBasedTypes.Kg;
            // The symbol is matched by name, ignoring case and underscores (the Yap enum has several
            // names per value); a name with no match carries the number across.
            source.QuantitySymbol = EnumUtils.Map<DataUpdatePluQuantitySymbol>(file.QuantitySymbolType);
            source.Quantity = file.Quantity;

        }

        private static void ConvertDateFields(DataUpdatePlu source, YapDigiPLUFile file)
        {
            // A negative PackedDate becomes null, while zero and above are copied, so 0 is kept as
            // a real value. SellByDate and UsedByDate below follow the same rule.
            if (file.PackedDate >= 0)
                source.PackedDate = file.PackedDate;
            else
                source.PackedDate = null;

            // A time counts as absent when its Hours component is negative, so a span of -2 hours
            // becomes null. A negative span shorter than an hour, such as -30 minutes, has Hours 0
            // and is kept.
            source.PackedTime = file.PackedTime.Hours > -1 ? file.PackedTime : (TimeSpan?)null;
            source.PackedTimeEnabled = file.PackedTimeEnabled;
            
            if (file.SellByDate >= 0)
                source.SellByDate = file.SellByDate;
            else
                source.SellByDate = null;

            source.SellByTimeEnabled = file.SellByTimeEnabled;
            source.SellByTime = file.SellByTime.Hours > -1 ? file.SellByTime : (TimeSpan?)null;
            source.SellByDateSource = EnumUtils.Map<DataUpdatePluSellByDateSource>(file.SellByDateSource);

            // The source's UsedByDate is stored in UseByDate.
            if (file.UsedByDate >= 0)
                source.UseByDate = file.UsedByDate;
            else
                source.UseByDate = null;

        }

        /// <summary>
        /// When there is no additional barcode data, the method returns without adding anything.
        /// Each of the eight free codes that is not null, empty or whitespace is added under its
        /// zero-based slot number. For example, FreeCode3 on its own produces one entry numbered 2.
        /// </summary>
        private void ConvertPluAdditionalBarcodeData(DataUpdatePlu plu, YapDigiPLUFile source)
        {
            if (source.AdditionalBarcodeData == null)
            {
                return;
            }

            if (!string.IsNullOrWhiteSpace(source.AdditionalBarcodeData.FreeCode1))
            {
                ConvertAdditionalBarcodeData(plu, source.AdditionalBarcodeData.FreeCode1, 0);
            }

            if (!string.IsNullOrWhiteSpace(source.AdditionalBarcodeData.FreeCode2))
            {
                ConvertAdditionalBarcodeData(plu, source.AdditionalBarcodeData.FreeCode2, 1);
            }

            if (!string.IsNullOrWhiteSpace(source.AdditionalBarcodeData.FreeCode3))
            {
                ConvertAdditionalBarcodeData(plu, source.AdditionalBarcodeData.FreeCode3, 2);
            }

            if (!string.IsNullOrWhiteSpace(source.AdditionalBarcodeData.FreeCode4))
            {
                ConvertAdditionalBarcodeData(plu, source.AdditionalBarcodeData.FreeCode4, 3);
            }

            if (!string.IsNullOrWhiteSpace(source.AdditionalBarcodeData.FreeCode5))
            {
                ConvertAdditionalBarcodeData(plu, source.AdditionalBarcodeData.FreeCode5, 4);
            }

            if (!string.IsNullOrWhiteSpace(source.AdditionalBarcodeData.FreeCode6))
            {
                ConvertAdditionalBarcodeData(plu, source.AdditionalBarcodeData.FreeCode6, 5);
            }

            if (!string.IsNullOrWhiteSpace(source.AdditionalBarcodeData.FreeCode7))
            {
                ConvertAdditionalBarcodeData(plu, source.AdditionalBarcodeData.FreeCode7, 6);
            }

            if (!string.IsNullOrWhiteSpace(source.AdditionalBarcodeData.FreeCode8))
            {
                ConvertAdditionalBarcodeData(plu, source.AdditionalBarcodeData.FreeCode8, 7);
            }
        }

        private void ConvertAdditionalBarcodeData(DataUpdatePlu plu, string freeCode, int number)
        {
            var data = new PluAdditionalBarcodeData()
            {
                Number = number,
                Value = freeCode
            };
            plu.AdditionalBarcodeData.Add(data);
        }

        /// <summary>
        /// Every subcode is copied with its number and price, in source order. An empty list adds
        /// nothing, and a null PluSubcodes throws NullReferenceException.
        /// </summary>
        private void ConvertPluSubcode(DataUpdatePlu plu, YapDigiPLUFile source)
        {
            foreach (var subcode in source.PluSubcodes)
            {
                var newSubcode = new DataUpdatePluSubcode();
                newSubcode.SubcodeNumber = subcode.SubcodeNumber;
                newSubcode.Price = subcode.Price;
                plu.PluSubcodes.Add(newSubcode);
            }
        }
    }
}
