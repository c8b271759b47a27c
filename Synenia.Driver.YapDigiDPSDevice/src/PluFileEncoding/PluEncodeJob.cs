using System;
using System.Linq;
using System.Text;
using System.IO;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;

namespace PluFileEncoding
{
    internal sealed class PluEncodeJob : YapDigiDPSAbstractEncodeJob
    {
        public PluEncodeJob(YapDigiAbstractDevice device)
            : base(device)
        { }

        /// <summary>
        /// Writes one product as a single positional line. Every field ends with a comma, so adding
        /// or dropping any append shifts every later column the scale reads.
        /// </summary>
        public override void ProcessJob(YapDigiAbstractFile file, Stream outStream)
        {
            var source = file as YapDigiPLUFile;

            int imagescount = source.Images.Count;

            string lineToWrite = string.Empty;

            int value;

            lineToWrite += DateTime.Now.ToString("yyyyMMdd") + ",";

            lineToWrite += string.Empty + ",";

            lineToWrite += "0" + ",";

            lineToWrite += source.PLUNumber + ",";

            lineToWrite += Convert.ToByte(source.FlagForDeleting) + ",";

            lineToWrite += source.EANData + ",";

            // With no barcode format, the barcode field is left empty.
            if (source.BarcodeFormat != YapBarcodeFormatTypes.NonBarcode)
            {
                lineToWrite += (int)GetBarcodeFormatType(source.BarcodeFormat
                                                        , source.BarcodeRightSide
                                                        ) + ",";
            }
            else
            {
                lineToWrite += string.Empty + ",";
            }

            // There are always five commodity-text slots of two columns each: font size, then
            // quoted text. A missing slot writes two empty columns.
            for (int i = 0; i < 5; i++)
            {
                if (i < source.CommodityTexts.Count())
                {
                    value = 100;

                    YapDigiDeviceString commodity = source.CommodityTexts[i];

                    // Quotes are doubled before the length is taken, so escaped quotes count
                    // toward the 100-character cap. The escaped text is a local copy, so the
                    // caller's commodity.Text is left as it is.
                    string commodityText = commodity.Text.Replace("\"", "\"\"");

                    int length = commodityText.Length;

                    // Replacing the degree sign is one character for one, so the length measured
                    // above still holds.
                    if (Device.DeviceType == "DPS3600")
                    {
                        commodityText = commodityText.Replace('°', '\'');
                    }

                    // Text longer than 100 characters is cut to at most its first 100, without
                    // splitting a doubled quote.
                    if (length > value)
                    {
                        length = value;

                        if (commodityText.Substring(0, length).Split('"').Length % 2 == 0)
                        {
                            length--;
                        }
                    }

                    lineToWrite += (int)GetFontSize(commodity.FontSize) + ",";

                    lineToWrite += "\"";

                    for (int j = 0; j < length; j++, value--)
                    {
                        lineToWrite += commodityText[j].ToString();
                    }

                    lineToWrite += "\",";
                }
                else
                {
                    lineToWrite += ",,";
                }
            }

            lineToWrite += source.MainGroupCode + ",";

            // A weighted item writes 0 and a non-weighted item writes 1.
            lineToWrite += Convert.ToByte(source.IsWeighted ? 0 : 1) + ",";

            lineToWrite += string.Empty + ",";

            // The unit price is scaled by 100 into hundredths.
            lineToWrite += (source.UnitPrice * 100).ToString() + ",";

            lineToWrite += string.Empty + ",";

            lineToWrite += string.Empty + ",";

            lineToWrite += (int)GetQuantitySymbolType(source.QuantitySymbolType) + ",";

            lineToWrite += source.Quantity + ",";

            lineToWrite += source.PLUTare.ToString() + ",";

            // Each date is a pair of columns: flag, then value. A value below 0 means unset and
            // writes flag 0 with an empty value.
            if (source.PackedDate > -1)
            {
                lineToWrite += "1" + ",";

                lineToWrite += source.PackedDate + ",";
            }
            else
            {
                lineToWrite += "0" + ",";

                lineToWrite += string.Empty + ",";
            }

            if (source.SellByDate > -1)
            {
                lineToWrite += "1" + ",";

                lineToWrite += source.SellByDate + ",";
            }
            else
            {
                lineToWrite += "0" + ",";

                lineToWrite += string.Empty + ",";
            }

            if (source.UsedByDate > -1)
            {
                lineToWrite += "1" + ",";

                lineToWrite += source.UsedByDate + ",";
            }
            else
            {
                lineToWrite += "0" + ",";

                lineToWrite += string.Empty + ",";
            }

            // Times are written as HHmm, so 7:05 becomes "0705". A negative hour means unset.
            if (source.PackedTime.Hours > -1)
            {
                lineToWrite += "1" + ",";

                lineToWrite += string.Format("{0:00}{1:00}"
                                            , source.PackedTime.Hours
                                            , source.PackedTime.Minutes
                                            ) + ",";
            }
            else
            {
                lineToWrite += "0" + ",";

                lineToWrite += string.Empty + ",";
            }

            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";

            if (source.LinkedAdvertisementNumber > -1)
            {
                lineToWrite += source.LinkedAdvertisementNumber + ",";
            }
            else
            {
                lineToWrite += string.Empty + ",";
            }

            // An unset production place writes "0" rather than an empty field.
            if (source.ProductionPlaceNumber > -1)
            {
                lineToWrite += source.ProductionPlaceNumber + ",";
            }
            else
            {
                lineToWrite += "0" + ",";
            }

            // Images must hold at least ten entries, because indices 0 to 9 are read in this
            // method. Each index goes to a fixed column.
            lineToWrite += source.Images[0] + ",";

            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";

            int linkedTextsCount = source.LinkedTexts.Count;

            // The first five linked texts go here. Indices 5 to 15 are written further on, for
            // sixteen in all.
            for (int i = 0; i < 5; i++)
            {
                if (i < linkedTextsCount)
                {
                    lineToWrite += source.LinkedTexts[i] + ",";
                }
                else
                {
                    lineToWrite += string.Empty + ",";
                }
            }

            // DPS3600 takes the label type as returned. Other devices take it less 30, so 35
            // becomes 5.
            if (Device.DeviceType == "DPS3600")
            {
                lineToWrite += (int)GetLabelType(source.Label1Format) + ",";
            }
            else
            {
                lineToWrite += (int)GetLabelType(source.Label1Format) - 30 + ",";
            }

            // With no second label, the field is left empty.
            if (source.Label2Format != YapLabelTypes.NoLabel)
            {
                if (Device.DeviceType == "DPS3600")
                {
                    lineToWrite += (int)GetLabelType(source.Label2Format) + ",";
                }
                else
                {
                    lineToWrite += (int)GetLabelType(source.Label2Format) - 30 + ",";
                }

            }
            else
            {
                lineToWrite += string.Empty + ",";
            }

            if (source.LinkedIngredientNumber > -1)
            {
                lineToWrite += source.LinkedIngredientNumber + ",";
            }
            else
            {
                lineToWrite += string.Empty + ",";
            }

            lineToWrite += string.Empty + ",";
            lineToWrite += source.MaxWeight.ToString() + ",";
            lineToWrite += source.MinWeight.ToString() + ",";

            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";

            // The cost is scaled by 100 into hundredths.
            lineToWrite += ((long)Math.Round(source.Cost * 100)).ToString() + ",";

            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";

            // These images are written in the order 7, 8, 4, 5 and later 9, 6, 1, 2, 3 because
            // each index has a fixed column.
            lineToWrite += source.Images[7] + ",";
            lineToWrite += source.Images[8] + ",";
            lineToWrite += source.Images[4] + ",";
            lineToWrite += source.Images[5] + ",";

            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";

            if (source.LinkedSpecialMessageNumber > -1)
            {
                lineToWrite += source.LinkedSpecialMessageNumber + ",";
            }
            else
            {
                lineToWrite += string.Empty + ",";
            }

            lineToWrite += source.Images[9] + ",";
            lineToWrite += source.Images[6] + ",";
            lineToWrite += source.Images[1] + ",";
            lineToWrite += source.Images[2] + ",";


            lineToWrite += source.Images[3] + ",";

            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";

            lineToWrite += source.TraceabilityNumber + ",";
            lineToWrite += Convert.ToInt32(source.BeefLabeling) + ",";

            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";

            // The sell-by time uses the same flag-plus-HHmm pair as the packed time.
            if (source.SellByTime.Hours > -1)
            {
                lineToWrite += "1" + ",";

                lineToWrite += string.Format("{0:00}{1:00}"
                                            , source.SellByTime.Hours
                                            , source.SellByTime.Minutes
                                            ) + ",";
            }
            else
            {
                lineToWrite += "0" + ",";

                lineToWrite += string.Empty + ",";
            }

            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";

            if (source.LinkedStorageTemperatureNumber > -1)
            {
                lineToWrite += source.LinkedStorageTemperatureNumber + ",";
            }
            else
            {
                lineToWrite += string.Empty + ",";
            }

            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";

            value = source.AdditionalBarcodeFormats.Count;

            // There are six additional barcode slots of two columns each. An unused slot writes
            // "0","0".
            for (int i = 0; i < 6; i++)
            {
                if (i < value)
                {
                    YapDigiAdditionalBarcodeFormat barcode = source.AdditionalBarcodeFormats[i];

                    // NONE and UPCA write the barcode number with the fixed type 94. Other types
                    // write the EAN13 data and its computed format.
                    if (barcode.BarcodeType == YapBarcodeTypes.NONE || barcode.BarcodeType == YapBarcodeTypes.UPCA)
                    {
                        lineToWrite += barcode.BarcodeNumber + ",";

                        lineToWrite += "94" + ",";
                    }
                    else
                    {
                        lineToWrite += barcode.EAN13Data + ",";

                        // With no EAN13 barcode, the type column is left empty.
                        if (barcode.EAN13Type != YapBarcodeFormatTypes.NonBarcode)
                        {
                            lineToWrite += (int)GetBarcodeFormatType(barcode.EAN13Type
                                                                    , barcode.EAN13RightSide
                                                                    ) + ",";
                        }
                        else
                        {
                            lineToWrite += string.Empty + ",";
                        }
                    }
                }
                else
                {
                    lineToWrite += "0" + ",";
                    lineToWrite += "0" + ",";
                }
            }

            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";

            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";

            // Linked texts 5 to 15 continue here. Missing ones write empty fields.
            for (int i = 5; i < 16; i++)
            {
                if (i < linkedTextsCount)
                {
                    lineToWrite += source.LinkedTexts[i] + ",";
                }
                else
                {
                    lineToWrite += string.Empty + ",";
                }
            }

            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";

            lineToWrite += source.Images[0] + ",";
            lineToWrite += source.Images[1] + ",";

            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";

            lineToWrite += (int)GetLabelType(source.Label1Format) - (Device.DeviceType == "DPS3600" ? 0 : 30) + ",";

            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";
            lineToWrite += string.Empty + ",";

            // The writer is only flushed, so the caller's stream stays open.
            var sw = new StreamWriter(outStream
                    , Encoding.GetEncoding((int)Device.EncodingCharacters)
                    );
            sw.WriteLine(lineToWrite);
            sw.Flush();
        }
    }
}
