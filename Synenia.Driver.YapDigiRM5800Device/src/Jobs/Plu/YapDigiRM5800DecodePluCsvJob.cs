/*
 * Turns one already split CSV record of PLU data into a YapDigiPLUFile by walking a single cursor
 * through the columns in a fixed order. Columns the driver does not use are stepped over by moving
 * the cursor alone. Flags read early decide whether later date and time columns are parsed or
 * skipped, and the discount type decides whether the discount columns are. A zero in a weekday
 * column adds that day to DiscountDays. Every step must keep the cursor aligned, since a column
 * skipped or read twice shifts every later field. Any exception stops parsing and marks the partly
 * filled file as corrupted instead of propagating, and records whose PLU number is above 999996
 * give null.
 */
using System;
using System.Globalization;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Jobs;

namespace Synenia.Driver.YapDigiRM5800Device.Jobs.Plu
{
    internal sealed class YapDigiRM5800DecodePluCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        public YapDigiRM5800DecodePluCsvJob(YapDigiAbstractDevice device) 
            : base(device)
        { }

        /// <summary>
        /// fields must hold every column read below; a short array ends in an
        /// IndexOutOfRangeException, which the catch turns into a corrupted file.
        /// </summary>
        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiPLUFile pluFile = new YapDigiPLUFile();

            // Index of the next column to read, also reported in CorruptedInfo when parsing fails.
            int i = 0;

            try
            {
                //Field 1
                int pluIndex = Int32.Parse(fields[i++]);

                // Checked before PLUNumber is set, so such a record leaves nothing behind and the
                // caller receives null rather than a file.
                if (pluIndex > 999996)
                {
                    // This is a PLU group that makes the scale slow down for some reason, no reason to read this file
                    return null;
                }

                pluFile.PLUNumber = pluIndex;

                //Field 2
                i++;

                // The column is inverted: "0" makes the PLU weighted, and any other integer, such
                // as "1", makes it non-weighted.
                pluFile.IsWeighted = !Convert.ToBoolean(Int32.Parse(fields[i++]));

                Convert.ToBoolean(Int32.Parse(fields[i++]));

                //IsSellByDateEnabled
                bool isSellByDateEnabled = Convert.ToBoolean(Int32.Parse(fields[i++]));

                //IsUsedByDateEnabled
                bool isUsedByDateEnabled = Convert.ToBoolean(Int32.Parse(fields[i++]));

                //IspackedDateEnabled
                bool isPackedDateEnabled = Convert.ToBoolean(Int32.Parse(fields[i++]));

                //Field 4
                pluFile.SellByTimeEnabled = Convert.ToBoolean(Int32.Parse(fields[i++]));

                //Field 5
                pluFile.PackedTimeEnabled = Convert.ToBoolean(Int32.Parse(fields[i++]));

                //Field 6
                Convert.ToBoolean(Int32.Parse(fields[i++]));

                //Field 7
                Convert.ToBoolean(Int32.Parse(fields[i++]));

                //Field 8
                i++;

                //Field 9
                i++;

                //Field 10
                i++;

                //Field 11
                i++;

                //Field 12
                i++;

                //Field 13
                i++;
                // Field 13 spans two columns, so the cursor moves twice.
                i++;

                //Field 14
                pluFile.UnitPrice = Int32.Parse(fields[i++]);

                // Field 15
                pluFile.Label1Format = GetLabelType((YapDigiSMFTPLabelTypes)Int32.Parse(fields[i++]));

                //Field 16
                if (fields[i] != "0")
                {
                    // The second label code is shifted by 16 before the cast, so a column of "1"
                    // maps to label type value 17; "0" means no second label and leaves
                    // Label2Format unset.
                    pluFile.Label2Format = GetLabelType((YapDigiSMFTPLabelTypes)(Int32.Parse(fields[i++]) + 16));
                }
                else
                {
                    i++;
                }

                //Field 17
                pluFile.BarcodeFormat = GetBarcodeFormatType((YapDigiSMFTPBarcodeFormatTypes)Int32.Parse(fields[i++]));

                //Field 18, 19, 20
                pluFile.EANData = Int32.Parse(fields[i++]).ToString("00");
                // Appended as raw text with no padding, so columns "2", "1234" and "5" build
                // "0212345", the first having been padded to two digits above.
                pluFile.EANData += fields[i++];
                pluFile.EANData += fields[i++];

                //Field 21
                i++;

                //Field 22
                pluFile.BarcodeRightSide = (YapBarcodeRightSideTypes)(Int32.Parse(fields[i++]));

                //Field 23
                pluFile.MainGroupCode = Int32.Parse(fields[i++]);

                //Field 24
                if (fields[i] != String.Empty)
                {
                    // A blank column leaves Cost unset; the invariant culture makes "." the
                    // decimal separator, so "12.5" parses as 12.5.
                    pluFile.Cost = Double.Parse(fields[i++], CultureInfo.InvariantCulture);
                }
                else
                {
                    i++;
                }

                //Field 25
                if (isSellByDateEnabled)
                {
                    // Read only when the sell-by date flag parsed near the start is set; otherwise
                    // the column is skipped whatever it holds, and the same rule gates the used-by
                    // and packed dates below.
                    pluFile.SellByDate = Int32.Parse(fields[i++]);
                }
                else
                {
                    i++;
                }

                //Field 26
                if (pluFile.SellByTimeEnabled)
                {
                    if (fields[i] != "0")
                    {
                        // The value is padded to four digits and a colon is inserted before the
                        // last two, so "830" parses as 8:30; "0" means no time.
                        pluFile.SellByTime = TimeSpan.Parse(fields[i++].PadLeft(4, '0').Insert(2, ":"));
                    }
                    else
                    {
                        // "0" means no time, so SellByTime stays unset, but the column is still
                        // consumed.
                        i++;
                    }
                }
                else
                {
                    i++;
                }

                //Field 27
                if (isUsedByDateEnabled)
                {
                    pluFile.UsedByDate = Int32.Parse(fields[i++]);
                }
                else
                {
                    i++;
                }

                //Field 28
                if (isPackedDateEnabled)
                {
                    pluFile.PackedDate = Int32.Parse(fields[i++]);
                }
                else
                {
                    i++;
                }

                //Field 29
                if (pluFile.PackedTimeEnabled)
                {
                    if (fields[i] != "0")
                    {
                        // Same conversion as the sell-by time: "1405" becomes 14:05.
                        pluFile.PackedTime = TimeSpan.Parse(fields[i++].PadLeft(4, '0').Insert(2, ":"));
                    }
                    else
                    {
                        i++;
                    }
                }
                else
                {
                    i++;
                }

                //Field 30
                i++;

                //Field 31
                pluFile.PLUTare = Int32.Parse(fields[i++]);

                //Field 32
                pluFile.Quantity = Int32.Parse(fields[i++]);

                //Field 33
                pluFile.QuantitySymbolType = GetQuantitySymbolType((YapDigiSMFTPQuantitySymbolTypes)Int32.Parse(fields[i++]));

                //Field 34
                i++;

                //Field 35
                double percentageTare = Double.Parse(fields[i++], CultureInfo.InvariantCulture);
                // Convert.ToInt32 rounds to the nearest integer with ties to even, so 12.5 stores
                // 12 and 13.5 stores 14.
                pluFile.PercentageTare = Convert.ToInt32(percentageTare);

                // Field 36
                for (int j = 0; j < 10; j++)
                {
                    // Ten image columns map by position to Images[0] to Images[9]; a blank, zero
                    // or negative column leaves that slot as it was, so later images keep their
                    // positions.
                    string valueString = fields[i++];

                    if (!String.IsNullOrWhiteSpace(valueString))
                    {
                        int value = Int32.Parse(valueString);

                        if (value > 0)
                        {
                            pluFile.Images[j] = value;
                        }
                    }
                }

                // Field 37
                string linkedSpecialMessageNumber = fields[i++];
                // Blank optional numbers leave the property unset; a non-blank value must be an
                // integer or the record is marked corrupted.
                if (!String.IsNullOrWhiteSpace(linkedSpecialMessageNumber))
                {
                    pluFile.LinkedSpecialMessageNumber = Int32.Parse(linkedSpecialMessageNumber);
                }

                // Field 38
                string linkedIngredientNumber = fields[i++];
                if (!String.IsNullOrWhiteSpace(linkedIngredientNumber))
                {
                    pluFile.LinkedIngredientNumber = Int32.Parse(linkedIngredientNumber);
                }

                // Field 39
                string productionPlaceNumber = fields[i++];
                if (!String.IsNullOrWhiteSpace(productionPlaceNumber))
                {
                    pluFile.ProductionPlaceNumber = Int32.Parse(productionPlaceNumber);
                }

                // Field 40
                pluFile.SecondPrice = Int32.Parse(fields[i++]);

                // Field 41
                i++;

                // Field 42
                i++;

                // Field 43
                string traceabilityNumber = fields[i++];
                if (!String.IsNullOrWhiteSpace(traceabilityNumber))
                {
                    pluFile.TraceabilityNumber = Int32.Parse(traceabilityNumber);
                }

                // Field 44
                string linkedStorageTemperatureNumber = fields[i++];
                if (!String.IsNullOrWhiteSpace(linkedStorageTemperatureNumber))
                {
                    pluFile.LinkedStorageTemperatureNumber = Int32.Parse(linkedStorageTemperatureNumber);
                }

                // Field 45
                for (int l = 0; l < 16; l++)
                {
                    // Unlike images, positive values are appended to LinkedTexts, so gaps close
                    // up: columns "0", "5", "" and "7" add just 5 and 7, in that order.
                    string linkedTextsString = fields[i++];
                    if (!String.IsNullOrWhiteSpace(linkedTextsString))
                    {
                        int value = Int32.Parse(linkedTextsString);

                        if (value > 0)
                        {
                            pluFile.LinkedTexts.Add(value);
                        }
                    }
                }

                //Field 53
                YapDiscountTypes discountType = (YapDiscountTypes)Int32.Parse(fields[i + 8]);
                // The type was read ahead from fields[i + 8], the column just past the eight
                // discount columns, which the cursor later steps over as Field 52. NoDiscount
                // leaves those eight unparsed, so blank dates there do no harm. Each discount
                // percentage column is divided by 100, so "1250" stores 12.5.
                if (discountType != YapDiscountTypes.NoDiscount)
                {
                    //Field 46
                    string startDateYYMM = fields[i++];
                    string startDateDDHHMM = fields[i++];
                    // Each date spans two columns, a yyMM part and a ddHHmm part, joined into one
                    // ten-digit string before exact parsing; any other length or a non-digit
                    // throws.
                    pluFile.Discount.StartDate = DateTime.ParseExact(startDateYYMM + startDateDDHHMM, "yyMMddHHmm", CultureInfo.InvariantCulture);

                    //Field 47
                    string endDateYYMM = fields[i++];
                    string endDateDDHHMM = fields[i++];
                    pluFile.Discount.EndDate = DateTime.ParseExact(endDateYYMM + endDateDDHHMM, "yyMMddHHmm", CultureInfo.InvariantCulture);

                    //Field 48
                    pluFile.Discount.FirstLimit = Int32.Parse(fields[i++]);

                    //Field 49
                    pluFile.Discount.DiscountForFirstLimit = Double.Parse(fields[i++], CultureInfo.InvariantCulture) / 100;

                    //Field 50
                    pluFile.Discount.SecondLimit = Int32.Parse(fields[i++]);

                    //Field 51
                    pluFile.Discount.DiscountForSecondLimit = Double.Parse(fields[i++], CultureInfo.InvariantCulture) / 100;
                }
                else
                {
                    // Exactly eight columns keeps the cursor where the parsing branch would leave
                    // it: two per date plus the two limits and the two discounts.
                    i += 8;
                }

                //Field 52
                i++;

                //Field 53
                pluFile.Discount.DiscountType = discountType;

                //Field 54
                pluFile.Discount.MarkdownType = (YapMarkdownTypes)Int32.Parse(fields[i++]);

                //Field 55
                if (Int32.Parse(fields[i++]) == 0) pluFile.Discount.DiscountDays |= YapDiscountDays.Sunday;

                //Field 56
                if (Int32.Parse(fields[i++]) == 0) pluFile.Discount.DiscountDays |= YapDiscountDays.Monday;

                //Field 57
                if (Int32.Parse(fields[i++]) == 0) pluFile.Discount.DiscountDays |= YapDiscountDays.Tuesday;

                //Field 58
                if (Int32.Parse(fields[i++]) == 0) pluFile.Discount.DiscountDays |= YapDiscountDays.Wednesday;

                //Field 59
                if (Int32.Parse(fields[i++]) == 0) pluFile.Discount.DiscountDays |= YapDiscountDays.Thursday;

                //Field 60
                if (Int32.Parse(fields[i++]) == 0) pluFile.Discount.DiscountDays |= YapDiscountDays.Friday;

                //Field 61
                if (Int32.Parse(fields[i++]) == 0) pluFile.Discount.DiscountDays |= YapDiscountDays.Saturday;

                //Field 62
                i++;

                //Field 63
                i++;

                //Field 64
                i++;

                //Field 65
                i++;

                //Field 66
                i++;

                //Field 67
                i++;

                //Field 68
                i++;

                //Field 69
                i++;

                //Field 70
                i++;

                //Field 71
                for (int k = 0; k < 4; k++)
                {
                    // A commodity text is taken only when both its font-size and text columns are
                    // non-empty; otherwise both are skipped together so the pairs stay aligned.
                    // Whitespace counts as non-empty here.
                    if (fields[i] != String.Empty && fields[i + 1] != String.Empty)
                    {
                        YapDigiDeviceString deviceString = new YapDigiDeviceString();
                        deviceString.FontSize = GetFontSize((YapDigiSMFTPFontSizeTypes)Int32.Parse(fields[i++]));
                        deviceString.Text = fields[i++];

                        // Only filled pairs are added, so CommodityTexts gets zero to four entries
                        // in column order.
                        pluFile.CommodityTexts.Add(deviceString);
                    }
                    else
                    {
                        i += 2;
                    }
                }

                // Field 75
                string linkedAd = fields[i++];
                if (!String.IsNullOrWhiteSpace(linkedAd))
                {
                    pluFile.LinkedAdvertisementNumber = Int32.Parse(linkedAd);
                }

                // Field 76
                string linkedNutrtionString = fields[i++];
                if (!String.IsNullOrWhiteSpace(linkedNutrtionString))
                {
                    pluFile.LinkedNutritionNumber = Int32.Parse(linkedNutrtionString);
                }
            }
            catch (Exception e)
            {
                // fields[i++] advances the cursor before the value is parsed, so the reported i is
                // usually one past the failing column: a non-number in column 0 shows as "i: 1".
                // Checks on fields[i] without an increment report the column itself.
                pluFile.IsCorrupted = true;
                pluFile.CorruptedInfo = "i: " + i.ToString() + " - " + e.ToString();
            }

            // Returned even when corrupted, holding whatever was set before the failure.
            return pluFile;
        }
    }
}
