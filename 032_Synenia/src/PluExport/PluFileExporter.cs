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
    /// <summary>
    /// Encodes one PLU file as a single line whose field order must match PluFileImporter.
    /// </summary>
    internal sealed class PluFileExporter : SmftpEncodeJobBase
    {
        public PluFileExporter(YapDigiAbstractDevice device) : 
            base(device) { }

        public override void ProcessJob(YapDigiAbstractFile data, Stream stream)
        {
            YapDigiPLUFile file = (data as YapDigiPLUFile);

            string obj = string.Empty;
            obj += file.PLUNumber.ToString() + ",";
            obj += Convert.ToByte(file.FlagForDeleting).ToString() + ",";
            // Inverted to match the importer: 0 means weighed.
            obj += Convert.ToByte(!file.IsWeighted).ToString() + ",";

            // Designation type is always written as 0.
            obj += "0,";
            // A value of -1 marks an unused date or time; this enables flag must agree with the
            // value written later.
            if (file.SellByDate > -1) { obj += "1,"; } else { obj += "0,"; }
            if (file.UsedByDate > -1) { obj += "1,"; } else { obj += "0,"; }
            if (file.PackedDate > -1) { obj += "1,"; } else { obj += "0,"; }
            if (file.SellByTime.Hours > -1) { obj += "1,"; } else { obj += "0,"; }
            if (file.PackedTime.Hours > -1) { obj += "1,"; } else { obj += "0,"; }
            obj += "0,";
            obj += "0,";
            obj += "0,";
            obj += "0,";

            obj += "1,";
            obj += "0,";
            obj += "0,";
            obj += "1,";
            obj += "0,";

            // Price in hundredths, e.g. 12.5 becomes 1250; rounded and written with the invariant culture.
            obj += Math.Round(file.UnitPrice * 100.0).ToString(CultureInfo.InvariantCulture) + ",";
            // Label 1 Format
            obj += ((int)ToSmftpLabelType(file.Label1Format)).ToString() + ",";
            // Label 2 Format
            if (file.Label2Format != YapLabelTypes.NotUsed)
            {
                // Subtracts the 16 offset the importer adds back for the second label.
                obj += (((int)ToSmftpLabelType(file.Label2Format)) - 16).ToString() + ",";
            }
            else
            {
                obj += "0,";
            }

            obj += ((int)ToSmftpBarcodeFormat(file.BarcodeFormat)).ToString() + ",";
            // EANData shorter than 2 or 12 characters writes an empty field in place of the
            // missing part.
            if (file.EANData.Length > 1)
                obj += file.EANData.Substring(0, 2) + ",";
            else
                obj += ",";
            if (file.EANData.Length > 11)
                obj += file.EANData.Substring(2, 10) + ",";
            else
                obj += ",";
            // Empty fields here correspond to positions the importer reads or skips.
            obj += ",";
            obj += "0,";

            // Barcode Right Side
            obj += ((int)file.BarcodeRightSide).ToString() + ",";

            // Main group code
            obj += file.MainGroupCode.ToString() + ",";

            if (file.Cost > 0.0)
                obj += Math.Round(file.Cost * 100.0).ToString(CultureInfo.InvariantCulture) + ",";
            else
                obj += "0,";

            if (file.SellByDate > -1)
                obj += file.SellByDate.ToString() + ",";
            else
                obj += "0,";
            // Time is written as HHmm, e.g. 9:30 becomes "0930".
            if (file.SellByTime.Hours > -1)
                obj += string.Format("{0:00}{1:00}", file.SellByTime.Hours, file.SellByTime.Minutes) + ",";
            else
                obj += "0,";
            if (file.UsedByDate > -1)
                obj += file.UsedByDate.ToString() + ",";
            else
                obj += "0,";
            if (file.PackedDate > -1)
                obj += file.PackedDate.ToString() + ",";
            else
                obj += "0,";
            if (file.PackedTime.Hours > -1)
                obj += string.Format("{0:00}{1:00}", file.PackedTime.Hours, file.PackedTime.Minutes) + ",";
            else
                obj += "0,";
            
            obj += ",";
            obj += file.PLUTare.ToString() + ",";
            obj += file.Quantity.ToString() + ",";
            obj += ((int)ToSmftpQuantitySymbol(file.QuantitySymbolType)).ToString() + ",";
            obj += ",";
            obj += file.PercentageTare.ToString() + ",";
            // Exactly ten image entries are written, padded with 0, which the importer ignores.
            int imgcount = file.Images.Count();
            for (int i = 0; i < 10; i++)
            {
                if (i < imgcount)
                    obj += file.Images[i].ToString() + ",";
                else
                    obj += "0,";
            }
            // An unset link (-1) is written as the PLU's own number.
            if (file.LinkedSpecialMessageNumber > -1)
                obj += file.LinkedSpecialMessageNumber.ToString() + ",";
            else
                obj += file.PLUNumber.ToString() + ",";
            if (file.LinkedIngredientNumber > -1)
                obj += file.LinkedIngredientNumber + ",";
            else
                obj += file.PLUNumber.ToString() + ",";
            obj += file.ProductionPlaceNumber + ",";
            obj += ",";
            obj += ",";
            obj += ",";
            obj += file.TraceabilityNumber + ",";
            if (file.LinkedStorageTemperatureNumber > -1)
                obj += file.LinkedStorageTemperatureNumber + ",";
            else
                obj += file.PLUNumber.ToString() + ",";
            imgcount = file.LinkedTexts.Count();
            // Always sixteen entries, padded with 0, which the importer ignores.
            for (int i = 0; i < 16; i++)
            {
                if (i < imgcount)
                {
                    obj += file.LinkedTexts[i].ToString() + ",";
                }
                else
                {
                    obj += "0,";
                }
            }
            if (file.Discount.DiscountType != YapDiscountTypes.NoDiscount)
            {
                obj += file.Discount.StartDate.ToString("yyMMdd") + ",";
                obj += file.Discount.StartDate.ToString("HHmm") + ",";
                obj += file.Discount.EndDate.ToString("yyMMdd") + ",";
                obj += file.Discount.EndDate.ToString("HHmm") + ",";
                obj += file.Discount.FirstLimit + ",";
                obj += Math.Round(file.Discount.DiscountForFirstLimit * 100.0).ToString(CultureInfo.InvariantCulture) + ",";
                obj += file.Discount.SecondLimit + ",";
                obj += Math.Round(file.Discount.DiscountForSecondLimit * 100.0).ToString(CultureInfo.InvariantCulture) + ",";
            }
            else
            {
                // Eight empty fields keep the type at the position the importer reads at i + 8.
                obj += ",,,,,,,,";
            }
            obj += ((int)file.Discount.DiscountType) + ",";
            obj += ((int)file.Discount.MarkdownType) + ",";
            // A day included in DiscountDays is written as 0, excluded as 1.
            if ((file.Discount.DiscountDays &
                YapDiscountDays.Sunday) ==
                YapDiscountDays.Sunday)
                obj += "0,";
            else
                obj += "1,";
            if ((file.Discount.DiscountDays &
                YapDiscountDays.Monday) ==
                YapDiscountDays.Monday)
                obj += "0,";
            else
                obj += "1,";
            if ((file.Discount.DiscountDays &
                YapDiscountDays.Tuesday) ==
                YapDiscountDays.Tuesday)
                obj += "0,";
            else
                obj += "1,";
            if ((file.Discount.DiscountDays &
                YapDiscountDays.Wednesday) ==
                YapDiscountDays.Wednesday)
                obj += "0,";
            else
                obj += "1,";
            if ((file.Discount.DiscountDays &
                YapDiscountDays.Thursday) ==
                YapDiscountDays.Thursday)
                obj += "0,";
            else
                obj += "1,";
            if ((file.Discount.DiscountDays &
                YapDiscountDays.Friday) ==
                YapDiscountDays.Friday)
                obj += "0,";
            else
                obj += "1,";
            if ((file.Discount.DiscountDays &
                YapDiscountDays.Saturday) ==
                YapDiscountDays.Saturday)
                obj += "0,";
            else
                obj += "1,";

            // Ten filler fields, matching the ten the importer skips.
            obj += ",";
            obj += ",";
            obj += ",";
            obj += ",";
            obj += ",";
            obj += "1,";
            obj += ",";
            obj += ",";
            obj += ",";
            obj += ",";

            int cotcount = file.CommodityTexts.Count();
            // Four text slots, each a font size and a quoted text; empty slots write two empty
            // fields.
            for (int i = 0; i < 4; i++)
            {
                if (i < cotcount)
                {
                    int remain = 100;
                    var v = file.CommodityTexts[i];
                    // Doubles embedded quotes for CSV in a local copy of the text.
                    string text = v.Text.Replace("\"", "\"\"");
                    int len = text.Length;
                    // Text is limited to 100 characters after quote doubling, without splitting a
                    // doubled quote.
                    if (len > remain) len = remain;
                    if (text.Substring(0, len).Split('"').Length % 2 == 0) len--;

                    obj += ((int)ToSmftpFontSize(v.FontSize)).ToString() + ",";
                    obj += "\"";
                    for (int x = 0; x < len; x++, remain--)
                    {
                        obj += text[x];
                    }
                    obj += "\",";
                }
                else
                {
                    obj += ",,";
                }
            }

            if (file.LinkedAdvertisementNumber > -1)
                obj += file.LinkedAdvertisementNumber.ToString() + ",";
            else
                obj += file.PLUNumber.ToString() + ",";
            if (file.LinkedNutritionNumber > -1)
                obj += file.LinkedNutritionNumber.ToString() + ",";
            else
                obj += file.PLUNumber.ToString() + ",";

            StreamWriter writer = new StreamWriter(stream,
                Encoding.GetEncoding((int)base.Device.EncodingCharacters));
            writer.WriteLine(obj);
            writer.Flush();
        }
    }
}
