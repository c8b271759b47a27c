/*
 * Builds one PLU record as a single comma-separated line and writes it to the stream in the
 * device's code page; PluImport reads the fields back by position. Prices and discount amounts are
 * scaled to hundredths. Optional dates and times are written as a use flag near the start plus a
 * value later in the line. Fixed-size lists are padded to exact counts, and unset link numbers
 * fall back to the PLU number. Adding, removing or reordering any field shifts every later
 * position for the importer.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Globalization;

using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiDevice;
using SmftpEncoding;

namespace PluExport
{
    internal sealed class PluFileExporter : SmftpEncodeJobBase
    {
        public PluFileExporter(YapDigiAbstractDevice device) : 
            base(device) { }

        public override void ProcessJob(YapDigiAbstractFile data, Stream stream)
        {
            YapDigiPLUFile file = (data as YapDigiPLUFile);

            string line = string.Empty;
            line += file.PLUNumber.ToString() + ",";
            line += Convert.ToByte(file.FlagForDeleting).ToString() + ",";
            // This field holds the inverse of IsWeighted: a weighted item writes 0 and a
            // non-weighted one writes 1.
            line += Convert.ToByte(!file.IsWeighted).ToString() + ",";

            // Several positions in this block are fixed constants rather than record values; each
            // still takes one field that the importer counts past.
            line += "0,";
            // These five flags tell the reader whether the matching date or time value later in
            // the line is set; -1 in a date, or in a time's Hours, means unused.
            if (file.SellByDate > -1) { line += "1,"; } else { line += "0,"; }
            if (file.UsedByDate > -1) { line += "1,"; } else { line += "0,"; }
            if (file.PackedDate > -1) { line += "1,"; } else { line += "0,"; }
            if (file.SellByTime.Hours > -1) { line += "1,"; } else { line += "0,"; }
            if (file.PackedTime.Hours > -1) { line += "1,"; } else { line += "0,"; }
            line += "0,";
            line += "0,";
            line += "0,";
            line += "0,";

            line += "1,";
            line += "0,";
            line += "0,";
            line += "1,";
            line += "0,";

            // Price in hundredths, e.g. 12.5 becomes 1250; rounded and written with the invariant culture.
            line += Math.Round(file.UnitPrice * 100.0).ToString(CultureInfo.InvariantCulture) + ",";
            // Label 1 Format
            line += ((int)ToSmftpLabelType(file.Label1Format)).ToString() + ",";
            // Label 2 Format
            if (file.Label2Format != YapLabelTypes.NotUsed)
            {
                // The second label code is written 16 lower than its mapped value, and the
                // importer adds 16 back, so a mapped value of 18 is written as 2; "0" means no
                // second label.
                line += (((int)ToSmftpLabelType(file.Label2Format)) - 16).ToString() + ",";
            }
            else
            {
                line += "0,";
            }

            line += ((int)ToSmftpBarcodeFormat(file.BarcodeFormat)).ToString() + ",";
            // EANData shorter than 2 or 12 characters writes an empty field in place of the
            // missing part.
            if (file.EANData.Length > 1)
                line += file.EANData.Substring(0, 2) + ",";
            else
                line += ",";
            // For "201234567890" this writes "20" and then "1234567890"; characters after the
            // twelfth are dropped.
            if (file.EANData.Length > 11)
                line += file.EANData.Substring(2, 10) + ",";
            else
                line += ",";
            // The third barcode data part is written empty; the importer appends it to EANData.
            line += ",";
            line += "0,";

            // Barcode Right Side
            line += ((int)file.BarcodeRightSide).ToString() + ",";

            // Main group code
            line += file.MainGroupCode.ToString() + ",";

            // A zero or negative cost is written as "0", which the importer reads back as a cost
            // of 0.
            if (file.Cost > 0.0)
                line += Math.Round(file.Cost * 100.0).ToString(CultureInfo.InvariantCulture) + ",";
            else
                line += "0,";

            if (file.SellByDate > -1)
                line += file.SellByDate.ToString() + ",";
            else
                line += "0,";
            // Hours and minutes are zero-padded to four digits, so 9:05 becomes "0905"; the
            // importer restores the colon before the last two digits.
            if (file.SellByTime.Hours > -1)
                line += string.Format("{0:00}{1:00}", file.SellByTime.Hours, file.SellByTime.Minutes) + ",";
            else
                line += "0,";
            if (file.UsedByDate > -1)
                line += file.UsedByDate.ToString() + ",";
            else
                line += "0,";
            if (file.PackedDate > -1)
                line += file.PackedDate.ToString() + ",";
            else
                line += "0,";
            if (file.PackedTime.Hours > -1)
                line += string.Format("{0:00}{1:00}", file.PackedTime.Hours, file.PackedTime.Minutes) + ",";
            else
                line += "0,";
            
            line += ",";
            line += file.PLUTare.ToString() + ",";
            line += file.Quantity.ToString() + ",";
            line += ((int)ToSmftpQuantitySymbol(file.QuantitySymbolType)).ToString() + ",";
            line += ",";
            line += file.PercentageTare.ToString() + ",";
            // Exactly ten image entries are written, padded with 0, which the importer ignores.
            int imgcount = file.Images.Count();
            for (int i = 0; i < 10; i++)
            {
                if (i < imgcount)
                    line += file.Images[i].ToString() + ",";
                else
                    line += "0,";
            }
            // A negative link number writes the PLU number in its place, so a reimported record
            // carries the PLU number, not -1; the ingredient, storage temperature, advertisement
            // and nutrition links work the same way.
            if (file.LinkedSpecialMessageNumber > -1)
                line += file.LinkedSpecialMessageNumber.ToString() + ",";
            else
                line += file.PLUNumber.ToString() + ",";
            if (file.LinkedIngredientNumber > -1)
                line += file.LinkedIngredientNumber + ",";
            else
                line += file.PLUNumber.ToString() + ",";
            line += file.ProductionPlaceNumber + ",";
            line += ",";
            line += ",";
            line += ",";
            line += file.TraceabilityNumber + ",";
            if (file.LinkedStorageTemperatureNumber > -1)
                line += file.LinkedStorageTemperatureNumber + ",";
            else
                line += file.PLUNumber.ToString() + ",";
            imgcount = file.LinkedTexts.Count();
            // Exactly 16 linked text numbers are written, padded with 0; the importer adds only
            // entries above 0.
            for (int i = 0; i < 16; i++)
            {
                if (i < imgcount)
                {
                    line += file.LinkedTexts[i].ToString() + ",";
                }
                else
                {
                    line += "0,";
                }
            }
            // Start and end are each split into a yyMMdd date field and an HHmm time field; limits
            // are written as they are, and the two discount amounts are written in hundredths.
            if (file.Discount.DiscountType != YapDiscountTypes.NoDiscount)
            {
                line += file.Discount.StartDate.ToString("yyMMdd") + ",";
                line += file.Discount.StartDate.ToString("HHmm") + ",";
                line += file.Discount.EndDate.ToString("yyMMdd") + ",";
                line += file.Discount.EndDate.ToString("HHmm") + ",";
                line += file.Discount.FirstLimit + ",";
                line += Math.Round(file.Discount.DiscountForFirstLimit * 100.0).ToString(CultureInfo.InvariantCulture) + ",";
                line += file.Discount.SecondLimit + ",";
                line += Math.Round(file.Discount.DiscountForSecondLimit * 100.0).ToString(CultureInfo.InvariantCulture) + ",";
            }
            else
            {
                // Eight empty fields keep the later positions in place when there is no discount;
                // the importer looks eight fields ahead for the discount type before it decides
                // how to read them.
                line += ",,,,,,,,";
            }
            line += ((int)file.Discount.DiscountType) + ",";
            line += ((int)file.Discount.MarkdownType) + ",";
            // Day fields are inverted: a day included in DiscountDays writes 0 and an excluded day
            // writes 1, and the importer sets the day when it reads 0.
            if ((file.Discount.DiscountDays &
                YapDiscountDays.Sunday) ==
                YapDiscountDays.Sunday)
                line += "0,";
            else
                line += "1,";
            if ((file.Discount.DiscountDays &
                YapDiscountDays.Monday) ==
                YapDiscountDays.Monday)
                line += "0,";
            else
                line += "1,";
            if ((file.Discount.DiscountDays &
                YapDiscountDays.Tuesday) ==
                YapDiscountDays.Tuesday)
                line += "0,";
            else
                line += "1,";
            if ((file.Discount.DiscountDays &
                YapDiscountDays.Wednesday) ==
                YapDiscountDays.Wednesday)
                line += "0,";
            else
                line += "1,";
            if ((file.Discount.DiscountDays &
                YapDiscountDays.Thursday) ==
                YapDiscountDays.Thursday)
                line += "0,";
            else
                line += "1,";
            if ((file.Discount.DiscountDays &
                YapDiscountDays.Friday) ==
                YapDiscountDays.Friday)
                line += "0,";
            else
                line += "1,";
            if ((file.Discount.DiscountDays &
                YapDiscountDays.Saturday) ==
                YapDiscountDays.Saturday)
                line += "0,";
            else
                line += "1,";

            // These are ten fixed filler fields, all empty except the sixth, which is 1; the
            // importer skips all ten.
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += "1,";
            line += ",";
            line += ",";
            line += ",";
            line += ",";

            int cotcount = file.CommodityTexts.Count();
            // Each of the four commodity text slots takes two fields, a font size code and a
            // quoted text; an unused slot writes two empty fields, which the importer skips.
            for (int i = 0; i < 4; i++)
            {
                if (i < cotcount)
                {
                    int remain = 100;
                    var commodityText = file.CommodityTexts[i];
                    // Doubles embedded quotes for CSV in a local copy of the text.
                    string text = commodityText.Text.Replace("\"", "\"\"");
                    int len = text.Length;
                    // Text is limited to 100 characters after quote doubling, without splitting a
                    // doubled quote.
                    if (len > remain) len = remain;
                    // Splitting on quotes gives an even count of parts only when the cut text
                    // holds an odd number of quotes, that is, when the cut fell inside a doubled
                    // pair. For example, 99 plain characters followed by a doubled quote give a
                    // length of 101, capped at 100; that cut holds one quote and splits into 2
                    // parts, so len drops to 99.
                    if (text.Substring(0, len).Split('"').Length % 2 == 0) len--;

                    line += ((int)ToSmftpFontSize(commodityText.FontSize)).ToString() + ",";
                    line += "\"";
                    for (int x = 0; x < len; x++, remain--)
                    {
                        line += text[x];
                    }
                    line += "\",";
                }
                else
                {
                    line += ",,";
                }
            }

            if (file.LinkedAdvertisementNumber > -1)
                line += file.LinkedAdvertisementNumber.ToString() + ",";
            else
                line += file.PLUNumber.ToString() + ",";
            if (file.LinkedNutritionNumber > -1)
                line += file.LinkedNutritionNumber.ToString() + ",";
            else
                line += file.PLUNumber.ToString() + ",";

            // Only flushing leaves the caller's stream open; disposing the writer would close it
            // too.
            StreamWriter writer = new StreamWriter(stream,
                Encoding.GetEncoding((int)base.Device.EncodingCharacters));
            writer.WriteLine(line);
            writer.Flush();
        }
    }
}
