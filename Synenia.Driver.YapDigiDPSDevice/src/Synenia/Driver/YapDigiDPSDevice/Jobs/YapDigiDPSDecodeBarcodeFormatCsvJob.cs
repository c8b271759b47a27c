/*
 * Decodes a barcode format row into a YapDigiBarcodeFormatFile with a header, a name and up to
 * twelve field slots stored in two parallel blocks: first the linked AI code numbers, then their
 * statuses. Both loops step through all twelve positions, so the second block starts at a fixed
 * index whatever the count.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    internal sealed class YapDigiDPSDecodeBarcodeFormatCsvJob : YapDigiDPSAbstractDecodeCsvJob
    {
        public YapDigiDPSDecodeBarcodeFormatCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {

        }
        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            var decodedFile = new YapDigiBarcodeFormatFile();

            int i = 0;
            try
            {
                // The number is at 3, the barcode type at 5, the name's font size at 6, its text
                // at 7 and the field count at 8.
                i++;
                i++;
                i++;
                decodedFile.BarcodeNumber = int.Parse(fields[i++]);
                i++;
                decodedFile.BarcodeType = (YapDigiFiles.Enums.YapBarcodeTypes)int.Parse(fields[i++]);
                YapDigiDeviceString tempStr = new YapDigiDeviceString();
                tempStr.FontSize = GetFontSize((Enums.YapDigiDPSFontSizeTypes)int.Parse(fields[i++]));
                tempStr.Text = fields[i++];
                decodedFile.BarcodeName = tempStr;
                // fieldCount is the number of slots actually used, and only the first fieldCount slots are read
                // in each block. A count above 12 is cut to 12 for the links, but the status loop
                // would then index entries that are missing.
                int fieldCount = int.Parse(fields[i++]);
                YapDigiBarcodeField tmpBarcodeItem = new YapDigiBarcodeField();
                for (int j = 0; j < 12; j++)
                {
                    if (j < fieldCount)
                    {
                        tmpBarcodeItem = new YapDigiBarcodeField();
                        tmpBarcodeItem.AICodeLinkedNumber = int.Parse(fields[i++]);
                        decodedFile.BarcodeFields.Add(tmpBarcodeItem);
                    }
                    else
                        i++;
                }
                // Three positions between the blocks are skipped. With a count of 2, links are
                // read from 9 and 10, i reaches 21 and jumps to 24, statuses come from 24 and 25,
                // and i ends at 36.
                i += 3;
                for (int j = 0; j < 12; j++)
                {
                    // Status j is written onto the entry that the first loop added for link j, so
                    // this loop depends on that loop having run first.
                    if (j < fieldCount)
                        decodedFile.BarcodeFields[j].StatusField = (YapDigiFiles.CustomDataTypes.Enums.YapBarcodeFieldStatusTypes)int.Parse(fields[i++]);
                    else
                        i++;
                }
            }
            catch (Exception ex)
            {
                decodedFile.IsCorrupted = true;
                decodedFile.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }

            return decodedFile;
        }
    }
}
