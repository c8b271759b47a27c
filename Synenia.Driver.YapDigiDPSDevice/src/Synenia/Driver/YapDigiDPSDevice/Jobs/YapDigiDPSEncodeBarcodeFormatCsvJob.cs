/*
 * Writes one barcode format as a CSV line: the common header, the barcode type, the name with its
 * font size, the field count, and then two twelve-slot blocks of linked AI code numbers and
 * statuses separated by three empty fields. This is the layout the barcode format decoder reads
 * back. The writer is flushed and left undisposed.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    internal sealed class YapDigiDPSEncodeBarcodeFormatCsvJob : YapDigiDPSAbstractEncodeJob
    {
        public YapDigiDPSEncodeBarcodeFormatCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {

        }
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            var barcodeFormatFile = supportedFile as YapDigiBarcodeFormatFile;

            string lineStr = string.Empty;

            lineStr += DateTime.Now.ToString("yyyyMMdd") + ",";
            lineStr += ",";
            lineStr += "0,";
            lineStr += barcodeFormatFile.BarcodeNumber.ToString() + ",";
            lineStr += Convert.ToByte(barcodeFormatFile.FlagForDeleting).ToString() + ",";

            lineStr += ((int)barcodeFormatFile.BarcodeType).ToString() + ",";
            lineStr += ((int)GetFontSize(barcodeFormatFile.BarcodeName.FontSize)).ToString() + ",";
            // The name is limited to 20 characters of quote-doubled text, and a doubled quote
            // split by the cut is trimmed.
            int editlength = 20;
            string tempText = barcodeFormatFile.BarcodeName.Text;
            tempText = tempText.Replace("\"", "\"\"");
            int textlength = tempText.Length;
            if (textlength > editlength)
                textlength = editlength;
            if (tempText.Substring(0, textlength).Split('"').Length % 2 == 0)
                textlength--;
            lineStr += "\"";
            for (int i = 0; i < textlength; i++)
            {
                lineStr += tempText[i].ToString(); ;
                editlength--;
            }
            lineStr += "\",";

            // The decoder uses the count written here to decide how many of the twelve slots to
            // read.
            int fieldCount = barcodeFormatFile.BarcodeFields.Count;
            lineStr += fieldCount.ToString() + ",";
            // Both blocks always write twelve positions and fill unused ones with empty fields.
            // With 2 fields, the links take positions 9 and 10, empty fields fill 21 to 23, and
            // the statuses take 24 and 25.
            for (int i = 0; i < 12; i++)
            {
                if (i < fieldCount)
                    lineStr += barcodeFormatFile.BarcodeFields[i].AICodeLinkedNumber.ToString() + ",";
                else
                    lineStr += ",";
            }
            lineStr += ",,,";
            for (int i = 0; i < 12; i++)
            {
                if (i < fieldCount)
                    lineStr += ((int)barcodeFormatFile.BarcodeFields[i].StatusField).ToString() + ",";
                else
                    lineStr += ",";
            }

            StreamWriter writer = new StreamWriter(dataStream, this.CharacterEncoding);
            writer.WriteLine(lineStr);
            writer.Flush();
        }
    }
}
