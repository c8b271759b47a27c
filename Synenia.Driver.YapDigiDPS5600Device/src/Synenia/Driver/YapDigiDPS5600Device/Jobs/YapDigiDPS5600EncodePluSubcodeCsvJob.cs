/*
 * Writes a PLU subcode file as one long comma-terminated CSV line for the DPS5600, in the same
 * positional layout that the PLU decode job reads back. Values the file holds are written at their
 * positions, converted through base-class mappers for barcode, font, quantity symbol and label
 * types. Every unused position is still emitted, mostly empty or as 0, so later fields keep their
 * index. Optional numbers use -1 to mean unset and are written as 0 or left empty. Two private
 * helpers decide whether the sell-by field is written as a count of hours instead of the plain
 * sell-by value.
 */
#region Using Directives

using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;

#endregion

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    sealed class YapDigiDPS5600EncodePluSubcodeCsvJob : YapDigiDPS5600AbstractEncodeJob
    {
        #region Construction

        public YapDigiDPS5600EncodePluSubcodeCsvJob(YapDigiAbstractDevice device) : base(device) { }

        #endregion

        /// <summary>
        /// The whole line is built in one string before anything is written, so nothing reaches the
        /// stream if reading the file throws partway.
        /// </summary>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            // The as-cast yields null for any other file type, so a wrong type throws
            // NullReferenceException at the first member access.
            YapDigiPluSubcodeFile file = supportedFile as YapDigiPluSubcodeFile;
            string data = string.Empty;

            data += DateTime.Now.ToString("yyyyMMdd") + ",";
            data += file.SubcodeNumber + ",";
            data += "0,";
            data += file.PluNumber + ",";
            data += Convert.ToByte(file.FlagForDeleting) + ",";

            // The format and right-side setting are folded into one DPS enum value. That value is
            // used both to format the EAN data and as the following field, and with NoBarcode the
            // format field is left empty.
            YapDigiDPSBarcodeFormatTypes barcodeFormatType = GetBarcodeFormatType(file.BarcodeFormat, file.BarcodeRightSide);
            data += GetEanData(file.EanData, barcodeFormatType) + ",";

            if (file.BarcodeFormat != YapBarcodeFormatTypes.NoBarcode)
                data += ((int)(barcodeFormatType)) + ",";
            else
                data += ",";

            // Each commodity text is cut to 110 characters after quote doubling, and a cut that
            // would split a doubled quote pair is moved one character back.
            int maxLength = 110;
            int amountOfNotEmptyCommodityTexts = file.CommodityTexts.Count;

            // Exactly five slots of font size and text are always written. Texts past the fifth
            // are dropped, and missing slots become two empty fields.
            for (int commodityTextCounter = 0; commodityTextCounter < 5; commodityTextCounter++)
            {
                if (commodityTextCounter < amountOfNotEmptyCommodityTexts)
                {
                    maxLength = 110;
                    var commodityText = file.CommodityTexts[commodityTextCounter];

                    // Embedded quotes are doubled in a local copy, so the caller's record is left
                    // as it is.
                    string text = commodityText.Text.Replace("\"", "\"\"");
                    int textLength = text.Length;

                    if (textLength > maxLength)
                    {
                        textLength = maxLength;
                        // Split('"') returns one more part than there are quotes, so an even part
                        // count means an odd number of quotes in the cut text, which is a doubled
                        // pair split in half. For example, 109 plain characters followed by a
                        // doubled quote give a 110-character cut with one quote and two parts, so
                        // the cut becomes 109.
                        if (text.Substring(0, textLength).Split('"').Length % 2 == 0) textLength--;
                    }

                    data += ((int)GetFontSize(commodityText.FontSize)) + ",";
                    data += "\"";

                    int commodityTextCharacterCounter = 0;

                    while (commodityTextCharacterCounter < textLength)
                    {
                        data += text[commodityTextCharacterCounter];
                        commodityTextCharacterCounter++;
                        maxLength--;
                    }

                    data += "\",";
                }
                else
                {
                    data += ",,";
                }
            }

            data += file.MainGroupCode + ",";

            // The decode job reads 0 as weighted and any other value as not weighted.
            if (file.IsWeighted)
                data += "0,";
            else
                data += "4,"; // Prepacked Goods

            // This 0, and the two after the price, fill positions that the decode job skips.
            data += "0,";
            data += file.Price + ",";
            data += "0,";
            data += "0,";
            data += ((int)(GetQuantitySymbolType(file.QuantitySymbolType))).ToString() + ",";
            data += file.Quantity + ",";
            data += file.PluTare + ",";

            // PackedDate, SellByDate and UsedByDate use -1 for unset. Set values are written as
            // flag 1 followed by the value. Unset packed and used-by dates become "0,0,", while an
            // unset sell-by date becomes "0," with an empty value.
            if (file.PackedDate > -1)
            {
                data += "1,";
                data += file.PackedDate + ",";
            }
            else
            {
                data += "0,0,";
            }

            // In hours mode the flag is 2 and the value is the total number of hours. SellByDate 2
            // with a sell-by time of 5 hours gives 2 * 24 + 5 = 53, written as "2,53,".
            if (IsInHoursMode(file))
            {
                data += "2,";
                data += GetSellByHours(file) + ",";
            }
            else if (file.SellByDate > -1)
            {
                data += "1,";
                data += file.SellByDate + ",";
            }
            else
            {
                data += "0,,";
            }

            if (file.UsedByDate > -1)
            {
                data += "1,";
                data += file.UsedByDate + ",";
            }
            else
            {
                data += "0,0,";
            }

            if (file.PackedTimeEnabled)
                data += "1,";
            else
                data += "0,";

            // Only the Hours and Minutes components are used, so any whole days in the TimeSpan
            // are dropped: 1 day 2:30 is written as "0230".
            if (file.PackedTime.HasValue)
            {
                TimeSpan time = file.PackedTime.Value;
                // The time is written as HHmm with zero padding. For example, 9:05 becomes "0905".
                data += string.Format("{0:00}{1:00}", time.Hours, time.Minutes) + ",";
            }
            else
            {
                data += "0,";
            }

            data += ",";
            data += ",";

            data += ((int)(file.Labeler)) + ",";

            // -1 means no linked advertisement and is written as 0. The same rule holds for the
            // production place, ingredient, special message and storage temperature numbers below.
            if (file.LinkedAdvertisementNumber > -1)
                data += file.LinkedAdvertisementNumber + ",";
            else
                data += "0,";

            if (file.ProductionPlaceNumber > -1)
                data += file.ProductionPlaceNumber + ",";
            else
                data += "0,";

            // Image slots are read only when the list is long enough, so a short Images list
            // writes 0 for every missing slot instead of throwing.
            if (file.Images.Count > 0)
                data += file.Images[0] + ",";
            else
                data += "0,";

            data += ",";            // Ingredient Texts
            data += ",";            // Discounted Pricing Labels

            // Counted once and reused for both linked text runs: positions 0 to 4 here and 5 to 15
            // further down.
            int amountOfNotEmptyLinkedTexts = file.LinkedTexts.Count;

            for (int i = 0; i < 5; i++)
            {
                if (i < amountOfNotEmptyLinkedTexts)
                    data += file.LinkedTexts[i] + ",";
                else
                    data += "0,";
            }

            // Label formats are written 49 below their enum value, the reverse of the decode's
            // plus 49, so enum value 51 is written as 2. NoLabel gives an empty field.
            if (file.Label1Format != YapLabelTypes.NoLabel)
                data += ((int)GetLabelType(file.Label1Format) - 49) + ",";
            else
                data += ",";

            if (file.Label2Format != YapLabelTypes.NoLabel)
                data += ((int)GetLabelType(file.Label2Format) - 49) + ",";
            else
                data += ",";

            if (file.LinkedIngredientNumber > -1)
                data += file.LinkedIngredientNumber + ",";
            else
                data += "0,";

            data += ",";            // WeightDeclam
            data += file.MaxWeight + ",";
            data += file.MinWeight + ",";
            
            data += "0,";            				// CountryCode
            data += ",";              				// PackerCode
            data += ",";                            // PackerCountryCode

            // When AdditionalBarcodeData is null, the null-conditional yields null, and
            // concatenating null with a comma gives just ",", an empty field.
            data += file.AdditionalBarcodeData?.FreeCode1 + ",";
            data += file.AdditionalBarcodeData?.FreeCode2 + ",";
            data += file.AdditionalBarcodeData?.FreeCode3 + ",";

            // Cost is written in hundredths, rounded to a whole number.
            data += Convert.ToInt64(Math.Round(file.Cost * 100)) + ",";
            data += "0,";                           // SignType
            data += ",";                            // UnitMark
            data += ",";                            // EcFlag
            data += ",";                            // IngredientTexts
            data += ",";                            // ParentPlu
            data += ",";                            // DefaultQty
            data += ",";                            // IsTitleString
            data += ",";
            data += ",";
            data += ",";

            data += ",";                            // BundledParentPlu

            // Images go out in slot order 7, 8, 4, 5 here and 9, 6, 1, 2, 3 later, the same
            // positions the decode job reads them from.
            if (file.Images.Count > 7)
                data += file.Images[7] + ",";
            else
                data += "0,";

            if (file.Images.Count > 8)
                data += file.Images[8] + ",";
            else
                data += "0,";

            if (file.Images.Count > 4)
                data += file.Images[4] + ",";
            else
                data += "0,";

            if (file.Images.Count > 5)
                data += file.Images[5] + ",";
            else
                data += "0,";

            data += ",";            // FreeCode4
            data += ",";            // WeightTypeNumber
            data += ",";            // CountryText
            data += ",";            // PackedDateToSellByDate
            data += ",";            // BundedPriceText
            data += ",";            // SpecialPriceText
            data += ",";            // SpecialTitleText
            data += ",";            // DiscountedPriceText
            data += ",";            // LotNumber
            data += ",";            // UnitPriceText
            data += ",";

            if (file.LinkedSpecialMessageNumber > -1)
                data += file.LinkedSpecialMessageNumber + ",";
            else
                data += "0,";

            if (file.Images.Count > 9)
                data += file.Images[9] + ",";
            else
                data += "0,";

            if (file.Images.Count > 6)
                data += file.Images[6] + ",";
            else
                data += "0,";

            if (file.Images.Count > 1)
                data += file.Images[1] + ",";
            else
                data += "0,";

            if (file.Images.Count > 2)
                data += file.Images[2] + ",";
            else
                data += "0,";

            if (file.Images.Count > 3)
                data += file.Images[3] + ",";
            else
                data += "0,";

            data += ",";                    // HeatingSpecification
            data += ",";                    // HeatingSpecification1
            data += "0,";                   // HeatingSpecification2
            data += ",";                    // PossibleRecord
            data += "0,";                   // DiscountedLabel

            data += file.TraceabilityNumber + ",";
            // The flag is written as 1 for true and 0 for false.
            data += Convert.ToInt32(file.BeefLabeling) + ",";

            data += ",";                    // only WeightTypeNumber 2
            data += ",";                    // DataMatrixFormat
            data += ",";                    // RegisteredNumber
            data += ",";                    // LayerGroupNumber
            data += ",";                    // LayerNo
            data += ",";                    // DefaultYear

            // ShopCode is written in a position that the decode job steps over, and -1 leaves the
            // field empty.
            if (file.ShopCode != -1)
                data += file.ShopCode + ",";
            else
                data += ",";

            data += ",";
            data += ",";
            data += ",";


            // The sell-by flag and time use the same HHmm form as the packed time, with 0 written
            // when there is no time.
            if (file.SellByTimeEnabled)
                data += "1,";
            else
                data += "0,";

            if (file.SellByTime.HasValue)
            {
                TimeSpan time = file.SellByTime.Value;
                data += string.Format("{0:00}{1:00}", time.Hours, time.Minutes) + ",";
            }
            else
            {
                data += "0,";
            }

            data += ",,,,,";
            if (file.LinkedStorageTemperatureNumber > -1)
                data += file.LinkedStorageTemperatureNumber + ",";
            else
                data += "0,";

            data += ",";
            data += ",";
            data += ",";
            data += ",";

            data += file.AdditionalBarcodeData?.FreeCode4 + ",";
            data += ",";
            data += ",";
            data += ",";
            data += ",";
            data += ",";
            data += ",";
            data += ",";
            data += ",";
            data += ",";

            // The second label appears again here after a flag of 1. With no second label, both
            // the flag and format fields are empty.
            if (file.Label2Format != YapLabelTypes.NoLabel)
            {
                data += "1,";       //Flag: Second Label defined
                data += ((int)GetLabelType(file.Label2Format) - 49) + ",";
            }
            else
            {
                data += ",,";       //Flag: Second Label defined; Label format number
            }

            data += ",";            // DiscountedPriceLabelFormat
            data += ",";            // SpecialPriceLabelFormat
            data += ",";            // UnitPriceLabelFormat
            data += ",";            // PdsbLabelFormat
            data += ",";            // AdditionalPriceLabelFormat
            data += ",";            // AdditionalPriceLabelFormatX
            data += ",";            // AdditionalPriceLabelFormatY
            
            int amountOfNotEmptyAdditionalBarcodeFormats = file.AdditionalBarcodeFormats.Count;

            // Six additional barcode slots of two fields each. Barcode and BarcodeText entries
            // write their number and mapped type, and all others go through the EAN path used for
            // the main barcode. Null entries and slots past the end of the list become "0,0,".
            for (int i = 0; i < 6; i++)
            {
                if (i < amountOfNotEmptyAdditionalBarcodeFormats && file.AdditionalBarcodeFormats[i] != null)
                {
                    YapDigiAdditionalBarcodeFormat format = file.AdditionalBarcodeFormats[i];

                    if (format.BarcodeType == YapBarcodeTypes.Barcode || format.BarcodeType == YapBarcodeTypes.BarcodeText)
                    {
                        data += format.BarcodeNumber + ",";
                        data += ((int)(GetBarcodeType(format.BarcodeType))) + ",";
                    }
                    else
                    {
                        barcodeFormatType = GetBarcodeFormatType(format.EAN13Type, format.EAN13RightSide);

                        data += GetEanData(format.EAN13Data, barcodeFormatType) + ",";

                        if (format.EAN13Type != YapBarcodeFormatTypes.NoBarcode)
                            data += ((int)(barcodeFormatType)) + ",";
                        else
                            data += ",";
                    }
                }
                else
                {
                    data += "0,0,";
                }
            }

            if (file.LabelSubTotalFormat != YapLabelTypes.NoLabel)
                data += ((int)GetLabelType(file.LabelSubTotalFormat) - 49) + ",";
            else
                data += ",";

            data += ",";            // LabelSubTotalFormatX
            data += ",";            // LabelSubtotalFormatY
            data += ",";            // LabelSubTotalBarcodeNumber
            data += ",";
            data += ",";
            data += ",";

            // Only the first linked second text is written, and any others in the list are not.
            if (file.LinkedSecondTexts.Count > 0)
            {
                data += file.LinkedSecondTexts[0] + ",";
            }
            else
            {
                data += ",";
            }

            data += ",";            // AdditionalBarcodeXSubTotal

            data += ",,,,,,,,,,";

            // Linked texts 5 to 15 fill eleven fields, with 0 written wherever the list is
            // shorter.
            for (int i = 5; i < 16; i++)
            {
                if (i < amountOfNotEmptyLinkedTexts)
                    data += file.LinkedTexts[i] + ",";
                else
                    data += "0,";
            }

            data += ",";            // LabelTypeFlag
            data += ",";            // EightyMillimeterLabel
            data += ",";            // BigBarCodeImage
            data += ",";            // BigBarCodeImageX
            data += ",";            // BigBarCodeImageY
            data += ",";            // SecondBigBarCodeImage
            data += ",";            // SecondBigBarCodeImageX
            data += ",";            // SecondBigBarCodeImageY
            data += ",";            // GraphicTableFormat
            data += ",";            // GraphicTableFormatX
            data += ",";            // GraphicTableFormatY
            data += ",";            // DiscountPriceTableFormat
            data += ",";            // DiscountPriceTableFormatX
            data += ",";            // DiscountPriceTableFormatY

            // Image slots 0 and 1 are written a second time in these spare image positions.
            if (file.Images.Count > 0)
                data += file.Images[0] + ",";
            else
                data += "0,";

            if (file.Images.Count > 1)
                data += file.Images[1] + ",";
            else
                data += "0,";

            data += ",";            // SpareImageFileNumber3
            data += ",";            // SpareImageFileNumber4
            data += ",";            // SpareImageFileNumber5
            data += ",";            // SpareImageFileNumber6

            // Label1Format is written a second time here with the same minus-49 shift, and the
            // decode job skips this position.
            if (file.Label1Format != YapLabelTypes.NoLabel)
                data += ((int)GetLabelType(file.Label1Format) - 49) + ",";
            else
                data += ",";

            data += ",";            // SpareImageFileNumber8
            data += ",";            // SpareImageFileNumber9
            data += ",";            // SpareImageFileNumber10
            data += ",";            // SpareImageFileNumber11
            data += ",";            // SpareImageFileNumber12
            data += ",";            // SpareImageFileNumber13
            data += ",";            // SpareImageFileNumber14
            data += ",";            // SpareImageFileNumber15
            data += ",";            // SpareTextFormatNumber1
            data += ",";            // SpareTextFormatNumber2
            data += ",";            // SpareTextFormatNumber3
            data += ",";            // SpareTextFormatNumber4
            data += ",";            // SpareTextFormatNumber5
            data += ",";            // SpareTextFormatNumber6
            data += ",";            // SpareTextFormatNumber7
            data += ",";            // SpareTextFormatNumber8
            data += ",";            // SpareTextFormatNumber9
            data += ",";            // SpareTextFormatNumber10
            data += ",,,,,,,,,,,,";

            data += ",";            // RegistrationDateTime (Yes)
            data += ",";            // DataForceUpdate
            data += ",";            // MaxUnitPrice
            data += ",";            // MinUnitPrice

            if (file.LabelGrandTotalFormat != YapLabelTypes.NoLabel)
                data += ((int)GetLabelType(file.LabelGrandTotalFormat) - 49) + ",";
            else
                data += ",";

            data += ",";            // LabelTotalFormatX
            data += ",";            // LabelTotalFormatY

            // The writer is flushed but not disposed, since disposing it would also close the
            // caller's stream.
            StreamWriter writer = new StreamWriter(dataStream, CharacterEncoding);
            writer.WriteLine(data);
            writer.Flush();
        }

        /// <summary>
        /// Hours mode needs the sell-by time to be enabled, present and with an Hours component
        /// above 0, and a combined total of at most 999 hours. For example, SellByDate 45 and 3
        /// hours give 1083, so the date form is used instead.
        /// </summary>
        private static bool IsInHoursMode(YapDigiPluSubcodeFile plu)
        {
            if (plu.SellByTimeEnabled == false ||
                (plu.SellByTime.HasValue == false ||
                plu.SellByTime.Value.Hours <= 0))
            {
                return false;
            }

            return GetSellByHours(plu) <= 999;
        }

        /// <summary>
        /// Adds SellByDate times 24, or 0 when it is -1, to the sell-by hours. The addition is on
        /// int?, so a missing time makes the sum null and the result 0, even when a date is set.
        /// </summary>
        private static int GetSellByHours(YapDigiPluSubcodeFile plu)
        {
            int hoursInDays = plu.SellByDate > -1 ? (plu.SellByDate * 24) : 0;
            int? time = plu.SellByTime?.Hours;

            return (hoursInDays + time) ?? 0;
        }
    }
}
