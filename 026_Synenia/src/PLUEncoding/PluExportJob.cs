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
    /// <summary>
    /// Builds one comma-separated item line in the scale's fixed column order; every column
    /// position matters, so adding or removing a single comma shifts every later field.
    /// </summary>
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
            // The cast yields null for any other file type, and the next line would then throw.
            YapDigiPLUFile plu = file as YapDigiPLUFile;
            int images_count = plu.Images.Count;

            string ban = string.Empty;

            // First column is today's date as yyyyMMdd, followed by an empty column.
            ban += DateTime.Now.ToString("yyyyMMdd") + ",";
            ban += ",";

            ban += "0,"; //DstFile, kam soubor odeslat - nepotrebuji to
            ban += plu.PLUNumber + ",";
            ban += Convert.ToByte(plu.FlagForDeleting) + ",";
            ban += plu.EANData + ",";

            if (plu.BarcodeFormat != YapBarcodeFormatTypes.NonBarcode)
            {
                // The barcode format column is left empty when no format is set, but the comma is
                // still written to keep the column count.
                ban += (int)GetBarcodeFormatType(plu.BarcodeFormat, plu.BarcodeRightSide) + ",";
            }
            else
            {
                ban += ",";
            }

            int counter = plu.CommodityTexts.Count(); //kolik textu je alokovano k plu

            // Always five text slots; unused slots become two empty columns so later fields stay
            // in place.
            for (int cx = 0; cx < 5; ++cx)
            {
                if (cx < counter)
                {
                    int word_length = 110;
                    var current_text = plu.CommodityTexts[cx];

                    // Embedded double quotes are doubled so the quoted text field stays valid in
                    // the comma-separated line.
                    string text = current_text.Text.Replace("\"", "\"\"");

                    // At most 110 characters are copied, counted after quote doubling; the cut
                    // is moved back one character rather than split a doubled quote.
                    int length = text.Length;
                    if (length > word_length)
                    {
                        length = word_length;
                        if (text.Substring(0, length).Split('"').Length % 2 == 0) length--;
                    }

                    ban += (int)ToDps5600FontSizeType(current_text.FontSize) + ",";

                    ban += "\"";

                    for (int ins_index = 0; ins_index < length; ++ins_index, --word_length)
                    {
                        ban += text[ins_index];
                    }

                    ban += "\",";
                }
                else
                {
                    ban += ",,";
                }
            }

            ban += plu.MainGroupCode + ","; // "SkupinaIndex"
            // Weighed items are written as 0 and all others as 1.
            ban += (plu.IsWeighted ? "0," : "1,"); //"TypZbozi"
            ban += "0,"; // levy major skupina

            // Price is sent in hundredths, rounded; for example 12.345 becomes 1234 because
            // Math.Round uses banker's rounding on the .5.
            ban += ((long)Math.Round(plu.UnitPrice * 100)).ToString() + ",";
            ban += "0,"; // cena za 1kg
            ban += "0,"; // cena za 1kg
            ban += (int) GetQuantitySymbolType(plu.QuantitySymbolType) + ",";
            ban += plu.Quantity + ",";
            ban += plu.PLUTare + ",";


            // Each date pair is a flag column plus a value; -1 means not set and gives "0,0".
            if (plu.PackedDate > -1)
            {
                ban += "1,";
                ban += plu.PackedDate + ",";
            }
            else
            {
                ban += "0,0,";
            }

            if (plu.SellByDate > -1)
            {
                ban += "1,";
                ban += plu.SellByDate + ",";
            }
            else
            {
                ban += "0,0,";
            }

            if (plu.UsedByDate > -1)
            {
                ban += "1,";
                ban += plu.UsedByDate + ",";
            }
            else
            {
                ban += "0,0,";
            }

            // The packed time is written as HHmm, for example 7:05 becomes "0705".
            if (plu.PackedTime.Hours > -1)
            {
                ban += "1,";

                ban += String.Format("{0:00}{1:00}", plu.PackedTime.Hours, plu.PackedTime.Minutes) + ",";
            }
            else
            {
                ban += "0,0,";
            }

            ban += ","; //co datum expirace
            ban += ","; // pocet dnu k expiraci

            ban += (int)plu.Labeler + ",";

            if (plu.LinkedAdvertisementNumber > -1)
            {
                ban += plu.LinkedAdvertisementNumber + ",";
            }
            else //kdyz je zadny link na reklamu
            {
                ban += "0,";
            }

            if (plu.ProductionPlaceNumber > -1)
            {
                ban += plu.ProductionPlaceNumber + ",";
            }
            else
            {
                ban += "0,";
            }

            // Images is indexed by the YapDigiImageUse value, so the list must be long enough for
            // every use read here or it throws.
            ban += plu.Images[(int) YapDigiImageUse.Image] + ",";

            ban += ",";
            ban += ",";
            counter = plu.LinkedTexts.Count;
            // The first five linked texts go here; missing ones are written as 0.
            for (int cx = 0; cx < 5; ++cx)
            {
                if (cx < counter)
                {
                    ban += plu.LinkedTexts[cx] + ",";
                    continue;
                }

                ban += "0,";
            }

            if (plu.Label1Format != YapLabelTypes.NoLabel)
            {
                // The label type value is shifted down by 49 before it is written.
                ban += (int) GetLabelType(plu.Label1Format) - 49 + ",";
            }
            else
            {
                ban += ",";
            }

            if (plu.Label2Format != YapLabelTypes.NoLabel)
            {
                ban += (int) GetLabelType(plu.Label2Format) - 49 + ",";
            }
            else
            {
                ban += ",";
            }

            if (plu.LinkedIngredientNumber > -1)
            {
                ban += plu.LinkedIngredientNumber + ",";
            }
            else
            {
                ban += "0,";
            }

            ban += ",";
            ban += plu.MaxWeight + ",";
            ban += plu.MinWeight + ",";
            ban += "0,";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            // Cost uses the same hundredths rounding as the unit price.
            ban += ((long)Math.Round(plu.Cost * 100)).ToString() + ",";
            ban += "0,";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";

            ban += plu.Images[(int) YapDigiImageUse.Description3] + ",";

            ban += plu.Images[(int) YapDigiImageUse.Description4] + ",";

            ban += plu.Images[(int) YapDigiImageUse.Description1] + ",";

            ban += plu.Images[(int) YapDigiImageUse.Description2] + ",";

            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";

            if (plu.LinkedSpecialMessageNumber > -1)
            {
                ban += plu.LinkedSpecialMessageNumber + ",";
            }
            else
            {
                ban += "0,";
            }

            ban += plu.Images[(int) YapDigiImageUse.Label3] + ",";

            ban += plu.Images[(int) YapDigiImageUse.Label4] + ",";

            ban += plu.Images[(int) YapDigiImageUse.Label1] + ",";

            ban += plu.Images[(int) YapDigiImageUse.Label2] + ",";

            ban += plu.Images[(int) YapDigiImageUse.Background] + ",";

            ban += ",";
            ban += ",";
            ban += "0,";
            ban += ",";
            ban += "0,";

            ban += plu.TraceabilityNumber + ",";
            ban += Convert.ToInt32(plu.BeefLabeling) + ",";

            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";

            // A shop code of -1 leaves the column empty rather than writing 0.
            if (plu.ShopCode != -1)
            {
                ban += (plu.ShopCode).ToString() + ",";
            }
            else
            {
                ban += ",";
            }

            ban += ",";
            ban += ",";
            ban += ",";

            if (plu.SellByTime.Hours > -1)
            {
                ban += "1,";
                ban += String.Format("{0:00}{1:00}", plu.SellByTime.Hours, plu.SellByTime.Minutes) + ",";
            }
            else
            {
                ban += "0,0,";
            }

            ban += ",,,,,";

            if (plu.LinkedStorageTemperatureNumber > -1)
            {
                ban += plu.LinkedStorageTemperatureNumber + ",";
            }
            else
            {
                ban += "0,";
            }

            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            // Label 2 is written a second time here, preceded by a 1 flag, or as two empty
            // columns.
            if (plu.Label2Format != YapLabelTypes.NoLabel)
            {
                ban += "1,";
                ban += (int) GetLabelType(plu.Label2Format) - 49 + ",";
            }
            else
            {
                ban += ",,";
            }

            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";

            int barcode_counter = plu.AdditionalBarcodeFormats.Count;
            // Six additional barcode slots, each two columns; a missing or null entry becomes
            // "0,0".
            for (int cx = 0; cx < 6; cx++)
            {
                if ((cx < barcode_counter) && (plu.AdditionalBarcodeFormats[cx] != null))
                {
                    var add_barcode = plu.AdditionalBarcodeFormats[cx];
                    // EAN8 and EAN13 entries write the number and barcode type; any other type
                    // writes the EAN13 data and format instead.
                    if ((add_barcode.BarcodeType == YapBarcodeTypes.EAN8) ||
                        (add_barcode.BarcodeType == YapBarcodeTypes.EAN13))
                    {
                        ban += add_barcode.BarcodeNumber + ",";
                        ban += (int) ToDps5600BarcodeType(add_barcode.BarcodeType) + ",";
                    }
                    else
                    {
                        ban += add_barcode.EAN13Data + ",";

                        if (add_barcode.EAN13Type != YapBarcodeFormatTypes.NonBarcode)
                        {
                            ban +=
                                (int) GetBarcodeFormatType(add_barcode.EAN13Type, add_barcode.EAN13RightSide) + ",";
                        }
                        else
                        {
                            ban += ",";
                        }
                    }
                }
                else
                {
                    ban += "0,0,";
                }
            }

            if (plu.LabelSubTotalFormat != YapLabelTypes.NoLabel)
            {
                ban += (int) GetLabelType(plu.LabelSubTotalFormat) - 49 + ",";
            }
            else
            {
                ban += ",";
            }

            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            int second_counter = plu.LinkedSecondTexts.Count;
            if (second_counter > 0)
            {
                ban += plu.LinkedSecondTexts[0] + ",";
            }
            else
            {
                ban += ",";
            }

            ban += ",";
            ban += ",,,,,,,,,,";
            // Continues linked texts at index 5 to 15, but compares against counter, which still
            // holds the linked text count set earlier.
            for (int cx = 5; cx < 16; ++cx)
            {
                if (cx < counter)
                {
                    ban += plu.LinkedTexts[cx] + ",";
                    continue;
                }

                ban += "0,";
            }

            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += plu.Images[(int) YapDigiImageUse.Image] + ",";

            ban += plu.Images[(int) YapDigiImageUse.Label1] + ",";

            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            if (plu.Label1Format != YapLabelTypes.NoLabel)
            {
                ban += (int) GetLabelType(plu.Label1Format) - 49 + ",";
            }
            else
            {
                ban += ",";
            }

            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",,,,,,,,,,,,";
            ban += ",";
            ban += ",";
            ban += ",";
            ban += ",";
            if (plu.LabelGrantTotalFormat != YapLabelTypes.NoLabel)
            {
                ban += (int) GetLabelType(plu.LabelGrantTotalFormat) - 49 + ",";
            }
            else
            {
                ban += ",";
            }

            ban += ",";
            ban += ",";

            // The writer uses the scale's code page from the device settings; it is flushed but
            // not disposed, so the caller's stream stays open.
            var sw = new StreamWriter(stream,
            Encoding.GetEncoding((int)Device.EncodingCharacters));

            sw.WriteLine(ban);
            sw.Flush();

            return;
        }
    }
}
