/*
 * Parses one comma-separated PLU line into a PLU record by moving a running index through the
 * fields in the order PluExport writes them. Every skipped field still advances the index, so each
 * position must stay aligned with the exporter. Scaled values are divided by 100, optional dates
 * and times are read only when their leading use flag is set, and the discount block is parsed
 * only after a look-ahead to its type. Any exception, including reading past the last field, is
 * caught, and the record is returned marked corrupted; a too-large PLU number returns null
 * instead.
 */
using System;
using System.Linq;
using System.Globalization;

using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using SmftpDecoding;

namespace PluImport
{
    internal sealed class PluFileImporter : SmftpDecodeJobBase
    {
        public PluFileImporter(YapDigiAbstractDevice device) : base(device) { }

        public override YapDigiAbstractFile ProcessJob(string data)
        {
            YapDigiPLUFile result = new YapDigiPLUFile();

            int i = 0;
            string[] itms = YapCSVKontroler.Interpretuj(data, ',').ToArray();
            try
            {
                int tmp = int.Parse(itms[i++]);
                // PLU numbers above 999996 produce no record at all; the caller gets null rather
                // than a corrupted record.
                if (tmp > 999996)
                    return null;

                result.PLUNumber = tmp;

                i++;

                // The value is stored inverted: a field of 0 means weighted, and any nonzero value
                // means not weighted.
                result.IsWeighted = !Convert.ToBoolean(int.Parse(itms[i++]));

                bool designationType = Convert.ToBoolean(int.Parse(itms[i++]));
                bool useSellByDate = Convert.ToBoolean(int.Parse(itms[i++]));
                bool useUsedByDate = Convert.ToBoolean(int.Parse(itms[i++]));
                bool usePackedDate = Convert.ToBoolean(int.Parse(itms[i++]));
                bool useSellByTime = Convert.ToBoolean(int.Parse(itms[i++]));
                bool usePackedTime = Convert.ToBoolean(int.Parse(itms[i++]));
                bool useLinkedSpecialMessage = Convert.ToBoolean(int.Parse(itms[i++]));
                bool useIngredients = Convert.ToBoolean(int.Parse(itms[i++]));

                // Together with the eight flags above, these seven skips use up the fifteen fields
                // between the weighing flag and the price.
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                result.UnitPrice = double.Parse(itms[i++]) / 100.0;
                result.Label1Format = MapLabelType((YapDigiSMFTPLabelTypes)int.Parse(itms[i++]));
                // A "0" here means no second label; otherwise 16 is added back to the written code
                // before mapping, which undoes the exporter's subtraction.
                if (itms[i] != "0")
                    result.Label2Format = 
                        MapLabelType((YapDigiSMFTPLabelTypes)(int.Parse(itms[i++]) + 16));
                else
                    i++;
                result.BarcodeFormat = MapBarcodeFormat((YapDigiSMFTPBarcodeFormatTypes)int.Parse(itms[i++]));
                // Parsing through int and formatting with "00" restores a leading zero, so "2"
                // becomes "02"; the next two fields are appended as they stand.
                result.EANData = int.Parse(itms[i++]).ToString("00");
                result.EANData += itms[i++];
                result.EANData += itms[i++];
                i++;
                result.BarcodeRightSide = (YapBarcodeRightSideTypes)int.Parse(itms[i++]);
                result.MainGroupCode = int.Parse(itms[i++]);
                // An empty cost field leaves Cost unset; any other value is read in hundredths, so
                // "250" becomes 2.5.
                if (itms[i] != string.Empty)
                    result.Cost = double.Parse(itms[i++]) / 100.0;
                else
                    i++;
                if (useSellByDate)
                    result.SellByDate = int.Parse(itms[i++]);
                else
                    i++;
                // Times are stored as H:MM or HH:MM digits; a colon is inserted before the last
                // two digits, so "930" parses as 9:30.
                if (useSellByTime)
                {
                    // A "0" leaves the time unset. The argument itms[i - 1] is evaluated after
                    // i++, so it still refers to the same field; "0930" gets its colon at index 2
                    // and becomes "09:30".
                    if (itms[i] != "0")
                        result.SellByTime = TimeSpan.Parse(itms[i++].Insert(itms[i - 1].Length - 2, ":"));
                    else
                        i++;
                }
                else
                    i++;
                if (useUsedByDate)
                    result.UsedByDate = int.Parse(itms[i++]);
                else
                    i++;
                if (usePackedDate)
                    result.PackedDate = int.Parse(itms[i++]);
                else
                    i++;
                if (usePackedTime)
                {
                    if (itms[i] != "0")
                        result.PackedTime = TimeSpan.Parse(itms[i++].Insert(itms[i - 1].Length - 2, ":"));
                    else
                        i++;
                }
                else
                    i++;
                // Skips the empty field the exporter writes after the packed time.
                i++;
                result.PLUTare = int.Parse(itms[i++]);
                result.Quantity = int.Parse(itms[i++]);
                result.QuantitySymbolType = MapQuantitySymbol((YapDigiSMFTPQuantitySymbolTypes)int.Parse(itms[i++]));
                i++;
                result.PercentageTare = int.Parse(itms[i++]);

                // Zero entries are passed over, which leaves that slot of Images untouched.
                for (int x = 0; x < 10; x++)
                {
                    int entr = int.Parse(itms[i++]);
                    if (entr > 0)
                        result.Images[x] = entr;
                }

                result.LinkedSpecialMessageNumber = int.Parse(itms[i++]);
                result.LinkedIngredientNumber = int.Parse(itms[i++]);
                result.ProductionPlaceNumber = int.Parse(itms[i++]);
                i++;
                i++;
                i++;
                result.TraceabilityNumber = int.Parse(itms[i++]);
                result.LinkedStorageTemperatureNumber = int.Parse(itms[i++]);

                for (int x = 0; x < 16; x++)
                {
                    int entr = int.Parse(itms[i++]);
                    if (entr > 0)
                        result.LinkedTexts.Add(entr);
                }

                // The discount type sits eight fields ahead, after the start date, start time, end
                // date, end time, two limits and two amounts. It is read first because those eight
                // fields are empty when there is no discount.
                YapDiscountTypes itm_DiscountType = (YapDiscountTypes)int.Parse(itms[i + 8]);
                if (itm_DiscountType != YapDiscountTypes.NoDiscount)
                {
                    string datetime1 = itms[i++];
                    string datetime2 = itms[i++];
                    // The yyMMdd date field and the HHmm time field are joined and parsed together
                    // as one ten-digit value.
                    result.Discount.StartDate = DateTime.ParseExact(datetime1 + datetime2,
                            "yyMMddHHmm",
                            CultureInfo.InvariantCulture);

                    datetime1 = itms[i++];
                    datetime2 = itms[i++];
                    result.Discount.EndDate = DateTime.ParseExact(datetime1 + datetime2,
                            "yyMMddHHmm",
                            CultureInfo.InvariantCulture);

                    result.Discount.FirstLimit = int.Parse(itms[i++]);
                    result.Discount.DiscountForFirstLimit = double.Parse(itms[i++]) / 100.0;
                    result.Discount.SecondLimit = int.Parse(itms[i++]);
                    result.Discount.DiscountForSecondLimit = double.Parse(itms[i++]) / 100.0;
                }
                else
                    i += 8;
                // Skips the discount type field, which the look-ahead already read.
                i++;
                result.Discount.DiscountType = itm_DiscountType;
                result.Discount.MarkdownType = (YapMarkdownTypes)int.Parse(itms[i++]);

                // Each day field of 0 adds that day to DiscountDays, matching the exporter's
                // inverted encoding; a nonzero field leaves the day out.
                if (int.Parse(itms[i++]) == 0)
                    result.Discount.DiscountDays |= YapDiscountDays.Sunday;
                if (int.Parse(itms[i++]) == 0)
                    result.Discount.DiscountDays |= YapDiscountDays.Monday;
                if (int.Parse(itms[i++]) == 0)
                    result.Discount.DiscountDays |= YapDiscountDays.Tuesday;
                if (int.Parse(itms[i++]) == 0)
                    result.Discount.DiscountDays |= YapDiscountDays.Wednesday;
                if (int.Parse(itms[i++]) == 0)
                    result.Discount.DiscountDays |= YapDiscountDays.Thursday;
                if (int.Parse(itms[i++]) == 0)
                    result.Discount.DiscountDays |= YapDiscountDays.Friday;
                if (int.Parse(itms[i++]) == 0)
                    result.Discount.DiscountDays |= YapDiscountDays.Saturday;

                // Skips the ten filler fields the exporter writes after the day flags.
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;
                i++;

                for (int x = 0; x < 4; x++)
                {
                    // A slot is taken only when both its font size and its text are nonempty;
                    // either way the index moves by two, which keeps the following link numbers
                    // aligned.
                    if (itms[i] != string.Empty && itms[i + 1] != string.Empty)
                    {
                        YapDigiDeviceString txt = new YapDigiDeviceString();
                        txt.FontSize = MapFontSize((YapDigiSMFTPFontSizeTypes)int.Parse(itms[i++]));
                        txt.Text = itms[i++];
                        result.CommodityTexts.Add(txt);
                    }
                    else
                        i += 2;
                }

                result.LinkedAdvertisementNumber = int.Parse(itms[i++]);
                result.LinkedNutritionNumber = int.Parse(itms[i++]);
                
            }
            catch (Exception ex)
            {
                // Fields parsed before the failure stay set; CorruptedInfo records the index
                // reached and the exception text.
                result.IsCorrupted = true;
                result.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }

            return result;
        }
    }
}
