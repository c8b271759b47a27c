/*
 * Decodes one already-split DPS5600 PLU CSV record into a PLU subcode file by moving a single
 * index through a long run of positional fields. Each field is parsed into the result, mapped
 * through base-class converters for barcode, font, quantity symbol and label types, or stepped
 * over. Every branch advances the index by exactly the number of fields it covers, so later
 * positions stay aligned with the order the PLU encode job writes. A few optional numbers are
 * parsed inside their own empty catch blocks, and any other exception marks the whole result
 * corrupted instead of propagating.
 */
#region Using Directives

using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;

#endregion

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    sealed class YapDigiDPS5600DecodePluSubcodeCsvJob : YapDigiDPS5600AbstractDecodeCsvJob
    {
        #region Construction

        public YapDigiDPS5600DecodePluSubcodeCsvJob(YapDigiAbstractDevice device) : base(device) { }

        #endregion

        /// <summary>
        /// Expects the fields of one record in file order. i always points at the next unread
        /// field, and its value at a failure is recorded in CorruptedInfo.
        /// </summary>
        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiPluSubcodeFile result = new YapDigiPluSubcodeFile();
            int i = 0;

            try
            {
                // Positions 0 to 4 are date, subcode, record code, PLU number and standard flag,
                // and only the subcode and PLU number are kept.
                i++;      //ReadingDate
                result.SubcodeNumber = int.Parse(fields[i++]);
                i++;      //RecordCode
                result.PluNumber = int.Parse(fields[i++]);
                i++;      //StdFlag
                result.EanData = fields[i++];
                // The numeric field is cast to the DPS barcode format enum and converted into a
                // pair, where Item1 is the format and Item2 the right-side setting.
                var barcodeType = GetBarcodeFormatType((YapDigiDPSBarcodeFormatTypes)int.Parse(fields[i++]));
                result.BarcodeFormat = barcodeType.Item1;
                result.BarcodeRightSide = barcodeType.Item2;

                // Five commodity text slots of two fields each, font size then text. A slot is
                // kept only when the font size is not "0" and the text is non-empty. fields[i + 1]
                // is peeked without advancing, and a skipped slot moves i by 2 so the next slot
                // starts in the right place.
                for (int k = 0; k < 5; k++)
                {
                    if (fields[i] != "0" && fields[i + 1] != string.Empty)
                    {
                        var deviceString = new YapDigiDeviceString();
                        deviceString.FontSize = GetFontSize((YapDigiDPS5600FontSizeTypes)int.Parse(fields[i++]));
                        deviceString.Text = fields[i++];
                        result.CommodityTexts.Add(deviceString);
                    }
                    else
                        i += 2;
                }

                result.MainGroupCode = int.Parse(fields[i++]);

                // A weighted-type field of 0 means weighted, and every other number, including the
                // 4 the encode job writes for packed goods, means not weighted.
                if (int.Parse(fields[i++]) == 0)
                    result.IsWeighted = true;
                else
                    result.IsWeighted = false;

                //BundledGroupCode
                i++;
                result.Price = int.Parse(fields[i++]);
                //NumericEntry = 0 Flatt / 1 Percentage
                i++;
                //SecondPriceMarkDown (ValueChangeValue Percentage)
                i++;
                result.QuantitySymbolType = GetQuantitySymbolType((YapDigiDPSQuantitySymbolTypes)int.Parse(fields[i++]));
                result.Quantity = int.Parse(fields[i++]);
                result.PluTare = int.Parse(fields[i++]);

                // Each date comes as an enable flag followed by a value. The flag is parsed and
                // consumed first, and the value is kept only when the flag is positive and the
                // value is non-empty; otherwise it is stepped over. Either way two fields are
                // used: "1","12" sets PackedDate to 12, and "0","" leaves it at its initial value.
                if (int.Parse(fields[i++]) > 0 && fields[i] != string.Empty)
                    result.PackedDate = int.Parse(fields[i++]);
                else
                    i++;

                if (int.Parse(fields[i++]) > 0 && fields[i] != string.Empty)
                    result.SellByDate = int.Parse(fields[i++]);
                else
                    i++;

                if (int.Parse(fields[i++]) > 0 && fields[i] != string.Empty)
                    result.UsedByDate = int.Parse(fields[i++]);
                else
                    i++;

                result.PackedTimeEnabled = int.Parse(fields[i++]) > 0;

                // The time is stored as HHmm without a colon: "905" is padded to "0905", becomes
                // "09:05" and parses as 9 hours 5 minutes.
                if (result.PackedTimeEnabled && fields[i] != string.Empty)
                    result.PackedTime = TimeSpan.Parse(fields[i++].PadLeft(4, '0').Insert(2, ":"));
                else
                    i++;

                //SpecialPriceKind
                i++;
                //SpecialPrice
                i++;
                // The labeler number is cast straight to the enum with no range check, so any
                // integer is accepted.
                result.Labeler = (YapDPSLabelerTypes)int.Parse(fields[i++]);

                // Because i is advanced before int.Parse runs, a failed or empty value here is
                // swallowed while the index still moves on by one field, and
                // LinkedAdvertisementNumber keeps its initial value. The later try blocks follow
                // the same pattern.
                try
                {
                    result.LinkedAdvertisementNumber = int.Parse(fields[i++]);
                }
                catch
                {
                }

                result.ProductionPlaceNumber = int.Parse(fields[i++]);
                // A main image number of 0 or less leaves image slot 0 unset.
                int imageNumber = int.Parse(fields[i++]);
                if (imageNumber > 0)
                    result.Images[0] = imageNumber;
                //IngredientTextCount
                i++;
                //DiscountedPricingLabelCount
                i++;

                // These are the first five linked text numbers. Only positive ones are appended,
                // so "3,0,7,0,0" yields the list [3, 7] and the positions of the numbers are not
                // preserved.
                for (int k = 0; k < 5; k++)
                {
                    int linkedTextNumber = int.Parse(fields[i++]);

                    if (linkedTextNumber > 0)
                        result.LinkedTexts.Add(linkedTextNumber);
                }

                // The stored label number is shifted up by 49 before the enum cast, the reverse of
                // the minus-49 that the encode job applies, so a field of "2" becomes enum value
                // 51.
                result.Label1Format = GetLabelType(((YapDigiDPSLabelTypes)(int.Parse(fields[i++]) + 49)));

                if (fields[i] != string.Empty)
                    result.Label2Format = GetLabelType(((YapDigiDPSLabelTypes)(int.Parse(fields[i++]) + 49)));
                else
                    i++;

                try
                {
                    result.LinkedIngredientNumber = int.Parse(fields[i++]);
                }
                catch
                {
                }

                //WeightDeclam
                i++;

                try
                {
                    result.MaxWeight = int.Parse(fields[i++]);
                }
                catch
                {
                }

                try
                {
                    result.MinWeight = int.Parse(fields[i++]);
                }
                catch
                {
                }

                //CountryCode
                i++;
                //PackerCode
                i++;
                //PackerCountryCode
                i++;
                // Free codes are copied as raw strings, empty ones included. The field after the
                // third code is read as Cost in hundredths: "1250" becomes 12.5, and an empty
                // field leaves Cost unchanged.
                result.AdditionalBarcodeData.FreeCode1 = fields[i++];
                result.AdditionalBarcodeData.FreeCode2 = fields[i++];
                result.AdditionalBarcodeData.FreeCode3 = fields[i++];

                //BestBeforeDays
                if (fields[i] != string.Empty)
                    result.Cost = (double)int.Parse(fields[i++]) / 100.0;
                else
                    i++;

                //SignType
                i++;
                //UnitMark
                i++;
                //EcFlag
                i++;
                //IngredientText
                i++;
                //ParentPlu
                i++;
                //DefaultQty
                i++;
                //IsTitleString
                i++;
                //UseFormatNumber
                i++;
                //BandleParentPlu
                i++;
                i++;
                i++;

                // Image numbers in this part of the record arrive in slot order 7, 8, 4, 5, and
                // later in the order 9, 6, 1, 2, 3. Only positive numbers are stored.
                imageNumber = int.Parse(fields[i++]);
                if (imageNumber > 0)
                    result.Images[7] = imageNumber;
                imageNumber = int.Parse(fields[i++]);
                if (imageNumber > 0)
                    result.Images[8] = imageNumber;

                imageNumber = int.Parse(fields[i++]);
                if (imageNumber > 0)
                    result.Images[4] = imageNumber;
                imageNumber = int.Parse(fields[i++]);
                if (imageNumber > 0)
                    result.Images[5] = imageNumber;

                //FreeCode4
                i++;
                //WeightTypeNumber
                i++;
                //CountryText
                i++;
                //PackedDateToSellbyDate
                i++;
                //BundledPriceText
                i++;
                //SpecialPriceText
                i++;
                //SpecialTitleText
                i++;
                //DiscountedPriceText
                i++;
                //LotNumber
                i++;
                //UnitPriceText
                i++;
                i++;

                try
                {
                    result.LinkedSpecialMessageNumber = int.Parse(fields[i++]);
                }
                catch
                {
                }

                imageNumber = int.Parse(fields[i++]);
                if (imageNumber > 0)
                    result.Images[9] = imageNumber;

                imageNumber = int.Parse(fields[i++]);
                if (imageNumber > 0)
                    result.Images[6] = imageNumber;

                imageNumber = int.Parse(fields[i++]);
                if (imageNumber > 0)
                    result.Images[1] = imageNumber;
                imageNumber = int.Parse(fields[i++]);
                if (imageNumber > 0)
                    result.Images[2] = imageNumber;
                imageNumber = int.Parse(fields[i++]);
                if (imageNumber > 0)
                    result.Images[3] = imageNumber;

                //HeatingSpecification
                i++;
                //HeatingSpecification1
                i++;
                //HeatingSpecification2
                i++;
                //PossibleRecord
                i++;
                //DiscountLabel
                i++;
                //TraceabilityNumber
                result.TraceabilityNumber = int.Parse(fields[i++]);
                // Any non-zero integer becomes true, and 0 becomes false.
                result.BeefLabeling = Convert.ToBoolean(int.Parse(fields[i++]));
                //Only WeightTypeNumber = 2
                //DataMatrixFormat
                i++;
                //RegisteredNumber
                i++;
                //LayerGroupNumber
                i++;
                //LayerNo
                i++;
                //DefaultYear
                i++;
                //DefaultMonth
                i++;
                //BundledAdditionalPrice
                i++;
                //SpecialAdditionalPrice
                i++;
                //DiscountedAdditionalPrice
                i++;
                //AdditionalPriceEnabled
                i++;

                // Sell-by time takes two fields, an enable flag and an HHmm value. If the flag
                // field is empty, both fields are skipped. Otherwise the flag is parsed, and the
                // time is kept only when it is enabled and non-empty; it is parsed the same way as
                // the packed time.
                if (fields[i] != string.Empty)
                {
                    result.SellByTimeEnabled = int.Parse(fields[i++]) > 0;

                    if (result.SellByTimeEnabled && fields[i] != string.Empty)
                        result.SellByTime = TimeSpan.Parse(fields[i++].PadLeft(4, '0').Insert(2, ":"));
                    else
                        i++;
                }
                else
                    i += 2;

                //BestBeforeTimeHour
                i++;
                //BestBeforeTimeMinute
                i++;
                //UsedByTimeHour
                i++;
                //UsedByTimeMinute
                i++;
                i++;
                //StorageTemperatureNumber
                try
                {
                    result.LinkedStorageTemperatureNumber = int.Parse(fields[i++]);
                }
                catch
                {
                }

                //BarcodeQuantity
                i++;
                //BarcodeQuantityUnitPriceFormat
                i++;
                //BarcodeQuantityUnitPriceFormatX
                i++;
                //BarcodeQuantityUnitPriceFormatY
                i++;
                result.AdditionalBarcodeData.FreeCode4 = fields[i++];
                //AdditionalBarcodeFormat1
                i++;
                //AdditionalBarcodeFormatX
                i++;
                //AdditionalBarcodeFormatY
                i++;
                //AdditionalBarcodeFormat2
                i++;
                //AdditionalBarcodeFormat2X
                i++;
                //AdditionalBarcodeFormat2Y
                i++;
                i++;
                i++;
                i++;
                i++;

                // A non-empty value here sets Label2Format again with the same plus-49 shift,
                // replacing the value read from the earlier label field.
                if (fields[i] != string.Empty)
                    result.Label2Format = GetLabelType(((YapDigiDPSLabelTypes)(int.Parse(fields[i++]) + 49)));
                else
                    i++;

                //DiscountedPriceFormat
                i++;
                //SpecialPriceFormat
                i++;
                //UnitPriceFormat
                i++;
                //PackedDatetoSellbyDateFormat
                i++;
                //AdditionalPriceFormat
                i++;
                //AdditionalPriceFormatX
                i++;
                //AdditionalPriceFormatY
                i++;

                //AdditionalBarcodeFormat3 + AdditionalBarcodeFormat3X + AdditionalBarcodeFormat3Y
                //AdditionalBarcodeFormat4 + AdditionalBarcodeFormat4X + AdditionalBarcodeFormat4Y
                //AdditionalBarcodeFormat5 + AdditionalBarcodeFormat5X + AdditionalBarcodeFormat5Y
                //AdditionalBarcodeFormat6 + AdditionalBarcodeFormat6X + AdditionalBarcodeFormat6Y
                //AdditionalBarcodeFormat7 + AdditionalBarcodeFormat7X + AdditionalBarcodeFormat7Y
                //AdditionalBarcodeFormat8 + AdditionalBarcodeFormat8X + AdditionalBarcodeFormat8Y
                for (int k = 0; k < 6; k++)
                {
                    // Six additional barcode slots of two fields each, data then type. An empty
                    // data field skips both fields without reading the type. Types 94 and 95 parse
                    // the data as a barcode number and map the type through GetBarcodeType. Every
                    // other type is treated as EAN13 data, with its format and right-side setting
                    // taken from the same tuple conversion used for the main barcode.
                    if (fields[i] != string.Empty)
                    {
                        YapDigiAdditionalBarcodeFormat format = new YapDigiAdditionalBarcodeFormat();
                        string data = fields[i++];
                        int type = int.Parse(fields[i++]);

                        if (type == 95 || type == 94)
                        {
                            format.BarcodeNumber = int.Parse(data);
                            format.BarcodeType = GetBarcodeType((YapDigiDPS5600BarcodeTypes)type);
                        }
                        else
                        {
                            format.BarcodeType = YapBarcodeTypes.EAN13;
                            format.EAN13Data = data;

                            barcodeType = GetBarcodeFormatType((YapDigiDPSBarcodeFormatTypes)type);
                            format.EAN13Type = barcodeType.Item1;
                            format.EAN13RightSide = barcodeType.Item2;
                        }
                        result.AdditionalBarcodeFormats.Add(format);
                    }
                    else
                        i += 2;
                }

                if (fields[i] != string.Empty)
                    result.LabelSubTotalFormat = GetLabelType(((YapDigiDPSLabelTypes)(int.Parse(fields[i++]) + 49)));
                else
                    i++;

                //LabelSubTotalFormatX
                i++;
                //LabelSubTotalFormatY
                i++;
                //LabelSubTotalBarcodeNumber
                i++;
                i++;
                i++;
                i++;

                // The value is parsed before i moves. A positive number is added and consumed, and
                // 0 or less is just stepped over. An empty field makes int.Parse throw, which
                // marks the whole record corrupted.
                if (int.Parse(fields[i]) > 0)
                    result.LinkedSecondTexts.Add(int.Parse(fields[i++]));
                else
                    i++;

                //LabelSubTotalAdditionalBarcodeX
                i++;

                i += 10; //Blank

                // Eleven more linked text numbers follow, appended after the first five under the
                // same positive-only rule.
                for (int k = 5; k < 16; k++)
                {
                    int linkedTextNumber = int.Parse(fields[i++]);

                    if (linkedTextNumber > 0)
                        result.LinkedTexts.Add(linkedTextNumber);
                }

                i++;	//LabelTypeFlag
                i++;	//EightyMillimeterLabel
                i++;	//BigBarCodeImage
                i++;	//BigBarCodeImageX
                i++;	//BigBarCodeImageY
                i++;	//SecondBigBarCodeImage
                i++;	//SecondBigBarCodeImageX
                i++;	//SecondBigBarCodeImageY
                i++;	//GraphicTableFormat
                i++;	//GraphicTableFormatX
                i++;	//GraphicTableFormatY
                i++;	//DiscountPriceTableFormat
                i++;	//DiscountPriceTableFormatX
                i++;	//DiscountPriceTableFormatY

                // Unlike the earlier image reads, any non-empty value here, zero included,
                // overwrites slots 0 and 1. Empty fields leave those slots as they are.
                if (fields[i] != string.Empty)
                    result.Images[0] = int.Parse(fields[i++]);
                else
                    i++;

                if (fields[i] != string.Empty)
                    result.Images[1] = int.Parse(fields[i++]);
                else
                    i++;

                i++;	//SpareImageFileNumber3
                i++;	//SpareImageFileNumber4
                i++;	//SpareImageFileNumber5
                i++;	//SpareImageFileNumber6
                i++;	//SpareImageFileNumber7
                i++;	//SpareImageFileNumber8
                i++;	//SpareImageFileNumber9
                i++;	//SpareImageFileNumber10
                i++;	//SpareImageFileNumber11
                i++;	//SpareImageFileNumber12
                i++;	//SpareImageFileNumber13
                i++;	//SpareImageFileNumber14
                i++;	//SpareImageFileNumber15
                i++;	//SpareTextFormatNumber1
                i++;	//SpareTextFormatNumber2
                i++;	//SpareTextFormatNumber3
                i++;	//SpareTextFormatNumber4
                i++;	//SpareTextFormatNumber5
                i++;	//SpareTextFormatNumber6
                i++;	//SpareTextFormatNumber7
                i++;	//SpareTextFormatNumber8
                i++;	//SpareTextFormatNumber9
                i++;	//SpareTextFormatNumber10
                i += 12; //Blank

                i++;	//RegistrationDateTime (Yes)
                i++;	//DataForceUpdate
                i++;	//MaxUnitPrice
                i++;	//MinUnitPrice

                // The grand total label follows the same optional, plus-49 rule as the other label
                // fields.
                if (fields[i] != string.Empty)
                    result.LabelGrandTotalFormat = GetLabelType(((YapDigiDPSLabelTypes)(int.Parse(fields[i++]) + 49)));
                else
                    i++;

                i++;	//LabelGrandTotalFormatX
                i++;	//LabelGrandTotalFormatY
            }
            catch (Exception ex)
            {
                // The result keeps every value set before the failure, so the only sign of a
                // partial record is IsCorrupted.
                result.IsCorrupted = true;
                result.CorruptedInfo = "i: " + i + " - " + ex;
            }

            return result;
        }
    }
}
