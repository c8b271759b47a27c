/*
 * Turns one PLU record into a single comma-separated text line and writes it to the given stream
 * in the device's configured code page. Each field is identified only by how many commas come
 * before it, so adding or dropping even one empty field shifts every field after it. The line
 * starts with today's date, followed by fixed slots for barcode, commodity texts, prices, date and
 * time flags, linked record numbers, image references, label formats and additional barcodes. Enum
 * values are mapped to the device's codes by conversion helpers before they are written.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using System.Text;
using Dps5600Labels;

namespace PLUEncoding
{
    sealed class PluExportJob : Dps5600EncodeJobBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PluExportJob(YapDigiAbstractDevice device)
            : base(device)
        {
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
        {
            // Every later field is read straight from this PLU object; nothing is validated before
            // it is written.
            YapDigiPLUFile plu = file as YapDigiPLUFile;
            int images_count = plu.Images.Count;

            string line = string.Empty;

            // The date is eight digits, year then month then day, taken from the local clock at
            // the moment of export.
            line += DateTime.Now.ToString("yyyyMMdd") + ",";
            line += ",";

            line += "0,"; //DstFile, kam soubor odeslat - nepotrebuji to
            line += plu.PLUNumber + ",";
            // Convert.ToByte on a bool writes 1 when the record is flagged for deletion and 0
            // otherwise.
            line += Convert.ToByte(plu.FlagForDeleting) + ",";
            line += plu.EANData + ",";

            // NonBarcode leaves the format field empty instead of writing a mapped code, so the
            // field still takes up its position.
            if (plu.BarcodeFormat != YapBarcodeFormatTypes.NonBarcode)
            {
                line += (int)GetBarcodeFormatType(plu.BarcodeFormat, plu.BarcodeRightSide) + ",";
            }
            else
            {
                line += ",";
            }

            int counter = plu.CommodityTexts.Count(); //kolik textu je alokovano k plu

            // There are always exactly five commodity-text slots of two fields each: font size,
            // then quoted text. A missing text writes two empty fields so the fields after it keep
            // their positions; texts beyond the fifth are not written.
            for (int cx = 0; cx < 5; ++cx)
            {
                if (cx < counter)
                {
                    int word_length = 110;
                    var current_text = plu.CommodityTexts[cx];

                    // Each quote is doubled so it stays literal inside the quoted field.
                    string text = current_text.Text.Replace("\"", "\"\"");

                    // At most 110 characters are copied, counted after quote doubling; the cut
                    // is moved back one character rather than split a doubled quote.
                    int length = text.Length;
                    if (length > word_length)
                    {
                        length = word_length;
                        // Split('"') yields one more part than there are quotes, so an even part
                        // count means an odd number of quotes in the prefix, which is half of a
                        // doubled pair. Example: 109 letters followed by a doubled quote gives a
                        // 110-character prefix with one quote, two parts, and a cut at 109.
                        if (text.Substring(0, length).Split('"').Length % 2 == 0) length--;
                    }

                    line += (int)ToDps5600FontSizeType(current_text.FontSize) + ",";

                    line += "\"";

                    for (int ins_index = 0; ins_index < length; ++ins_index, --word_length)
                    {
                        line += text[ins_index];
                    }

                    line += "\",";
                }
                else
                {
                    line += ",,";
                }
            }

            line += plu.MainGroupCode + ","; // "SkupinaIndex"
            // Weighted items are coded 0 and all others 1.
            line += (plu.IsWeighted ? "0," : "1,"); //"TypZbozi"
            line += "0,"; // levy major skupina

            // The price is written in hundredths as a whole number, e.g. 1.99 becomes 199.
            // Math.Round by default sends exact midpoints to the even neighbour, so 0.125 becomes
            // 12.5 and then 12.
            line += ((long)Math.Round(plu.UnitPrice * 100)).ToString() + ",";
            line += "0,"; // cena za 1kg
            line += "0,"; // cena za 1kg
            line += (int) GetQuantitySymbolType(plu.QuantitySymbolType) + ",";
            line += plu.Quantity + ",";
            line += plu.PLUTare + ",";


            // Each optional date is a pair: flag 1 plus the value, or 0,0 when the value is
            // negative. A value of 0 counts as set.
            if (plu.PackedDate > -1)
            {
                line += "1,";
                line += plu.PackedDate + ",";
            }
            else
            {
                line += "0,0,";
            }

            if (plu.SellByDate > -1)
            {
                line += "1,";
                line += plu.SellByDate + ",";
            }
            else
            {
                line += "0,0,";
            }

            if (plu.UsedByDate > -1)
            {
                line += "1,";
                line += plu.UsedByDate + ",";
            }
            else
            {
                line += "0,0,";
            }

            // The time is written as HHmm with two digits each, e.g. 7:05 becomes 0705. A negative
            // Hours value writes the 0,0 pair.
            if (plu.PackedTime.Hours > -1)
            {
                line += "1,";

                line += String.Format("{0:00}{1:00}", plu.PackedTime.Hours, plu.PackedTime.Minutes) + ",";
            }
            else
            {
                line += "0,0,";
            }

            line += ","; //co datum expirace
            line += ","; // pocet dnu k expiraci

            line += (int)plu.Labeler + ",";

            // Linked record numbers use 0 to mean no link when the stored number is negative.
            if (plu.LinkedAdvertisementNumber > -1)
            {
                line += plu.LinkedAdvertisementNumber + ",";
            }
            else //kdyz je zadny link na reklamu
            {
                line += "0,";
            }

            if (plu.ProductionPlaceNumber > -1)
            {
                line += plu.ProductionPlaceNumber + ",";
            }
            else
            {
                line += "0,";
            }

            // Image references are picked from the Images list by casting the YapDigiImageUse
            // value to an index. The main image is written again further on.
            line += plu.Images[(int) YapDigiImageUse.Image] + ",";

            line += ",";
            line += ",";
            // counter now holds the linked-text count, and the loop for linked texts six to
            // sixteen further down still depends on it.
            counter = plu.LinkedTexts.Count;
            // The first five linked-text slots are written, with 0 for each missing one.
            for (int cx = 0; cx < 5; ++cx)
            {
                if (cx < counter)
                {
                    line += plu.LinkedTexts[cx] + ",";
                    continue;
                }

                line += "0,";
            }

            if (plu.Label1Format != YapLabelTypes.NoLabel)
            {
                // The label format is the mapped code minus 49. With no label the field is left
                // empty.
                line += (int) GetLabelType(plu.Label1Format) - 49 + ",";
            }
            else
            {
                line += ",";
            }

            if (plu.Label2Format != YapLabelTypes.NoLabel)
            {
                line += (int) GetLabelType(plu.Label2Format) - 49 + ",";
            }
            else
            {
                line += ",";
            }

            if (plu.LinkedIngredientNumber > -1)
            {
                line += plu.LinkedIngredientNumber + ",";
            }
            else
            {
                line += "0,";
            }

            line += ",";
            line += plu.MaxWeight + ",";
            line += plu.MinWeight + ",";
            line += "0,";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            // Cost is scaled and rounded the same way as the unit price.
            line += ((long)Math.Round(plu.Cost * 100)).ToString() + ",";
            line += "0,";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";

            // Description images are written in the order 3, 4, 1, 2.
            line += plu.Images[(int) YapDigiImageUse.Description3] + ",";

            line += plu.Images[(int) YapDigiImageUse.Description4] + ",";

            line += plu.Images[(int) YapDigiImageUse.Description1] + ",";

            line += plu.Images[(int) YapDigiImageUse.Description2] + ",";

            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";

            if (plu.LinkedSpecialMessageNumber > -1)
            {
                line += plu.LinkedSpecialMessageNumber + ",";
            }
            else
            {
                line += "0,";
            }

            // Label images are written in the order 3, 4, 1, 2, followed by the background image.
            line += plu.Images[(int) YapDigiImageUse.Label3] + ",";

            line += plu.Images[(int) YapDigiImageUse.Label4] + ",";

            line += plu.Images[(int) YapDigiImageUse.Label1] + ",";

            line += plu.Images[(int) YapDigiImageUse.Label2] + ",";

            line += plu.Images[(int) YapDigiImageUse.Background] + ",";

            line += ",";
            line += ",";
            line += "0,";
            line += ",";
            line += "0,";

            line += plu.TraceabilityNumber + ",";
            // BeefLabeling is written as 1 or 0.
            line += Convert.ToInt32(plu.BeefLabeling) + ",";

            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";

            // Only exactly -1 leaves the shop code empty; any other value, including other
            // negatives, is written as is.
            if (plu.ShopCode != -1)
            {
                line += (plu.ShopCode).ToString() + ",";
            }
            else
            {
                line += ",";
            }

            line += ",";
            line += ",";
            line += ",";

            if (plu.SellByTime.Hours > -1)
            {
                line += "1,";
                line += String.Format("{0:00}{1:00}", plu.SellByTime.Hours, plu.SellByTime.Minutes) + ",";
            }
            else
            {
                line += "0,0,";
            }

            line += ",,,,,";

            if (plu.LinkedStorageTemperatureNumber > -1)
            {
                line += plu.LinkedStorageTemperatureNumber + ",";
            }
            else
            {
                line += "0,";
            }

            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            // The second label format is written again here, this time preceded by flag 1. With no
            // label both fields are left empty.
            if (plu.Label2Format != YapLabelTypes.NoLabel)
            {
                line += "1,";
                line += (int) GetLabelType(plu.Label2Format) - 49 + ",";
            }
            else
            {
                line += ",,";
            }

            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";

            // Six additional barcode slots of two fields each follow. A slot past the end of the
            // list, or one holding null, writes 0,0.
            int barcode_counter = plu.AdditionalBarcodeFormats.Count;
            for (int cx = 0; cx < 6; cx++)
            {
                if ((cx < barcode_counter) && (plu.AdditionalBarcodeFormats[cx] != null))
                {
                    var add_barcode = plu.AdditionalBarcodeFormats[cx];
                    // EAN8 and EAN13 entries write their number and mapped barcode type. Other
                    // types write their EAN13 data and a format code, or an empty field for
                    // NonBarcode.
                    if ((add_barcode.BarcodeType == YapBarcodeTypes.EAN8) ||
                        (add_barcode.BarcodeType == YapBarcodeTypes.EAN13))
                    {
                        line += add_barcode.BarcodeNumber + ",";
                        line += (int) ToDps5600BarcodeType(add_barcode.BarcodeType) + ",";
                    }
                    else
                    {
                        line += add_barcode.EAN13Data + ",";

                        if (add_barcode.EAN13Type != YapBarcodeFormatTypes.NonBarcode)
                        {
                            line +=
                                (int) GetBarcodeFormatType(add_barcode.EAN13Type, add_barcode.EAN13RightSide) + ",";
                        }
                        else
                        {
                            line += ",";
                        }
                    }
                }
                else
                {
                    line += "0,0,";
                }
            }

            if (plu.LabelSubTotalFormat != YapLabelTypes.NoLabel)
            {
                line += (int) GetLabelType(plu.LabelSubTotalFormat) - 49 + ",";
            }
            else
            {
                line += ",";
            }

            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            // Only the first of the second linked texts is written; with none, the field is left
            // empty.
            int second_counter = plu.LinkedSecondTexts.Count;
            if (second_counter > 0)
            {
                line += plu.LinkedSecondTexts[0] + ",";
            }
            else
            {
                line += ",";
            }

            line += ",";
            line += ",,,,,,,,,,";
            // Linked texts six to sixteen, indices 5 to 15, fill the next eleven slots with 0 for
            // any missing one. This relies on counter still holding LinkedTexts.Count from the
            // first linked-text loop.
            for (int cx = 5; cx < 16; ++cx)
            {
                if (cx < counter)
                {
                    line += plu.LinkedTexts[cx] + ",";
                    continue;
                }

                line += "0,";
            }

            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            // The main image and the Label1 image are repeated in these later fields.
            line += plu.Images[(int) YapDigiImageUse.Image] + ",";

            line += plu.Images[(int) YapDigiImageUse.Label1] + ",";

            line += ",";
            line += ",";
            line += ",";
            line += ",";
            // The first label format is repeated here with the same minus-49 mapping.
            if (plu.Label1Format != YapLabelTypes.NoLabel)
            {
                line += (int) GetLabelType(plu.Label1Format) - 49 + ",";
            }
            else
            {
                line += ",";
            }

            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            line += ",,,,,,,,,,,,";
            line += ",";
            line += ",";
            line += ",";
            line += ",";
            // The grand total label format follows the same mapping, or an empty field with no
            // label.
            if (plu.LabelGrantTotalFormat != YapLabelTypes.NoLabel)
            {
                line += (int) GetLabelType(plu.LabelGrantTotalFormat) - 49 + ",";
            }
            else
            {
                line += ",";
            }

            line += ",";
            line += ",";

            // The code page number comes from the device setting. The writer is flushed but never
            // closed, so the text reaches the stream while the stream stays open for the caller.
            var sw = new StreamWriter(stream,
            Encoding.GetEncoding((int)Device.EncodingCharacters));

            // WriteLine ends the record, which already ends in a comma, with the platform newline.
            sw.WriteLine(line);
            sw.Flush();

            return;
        }
    }
}
