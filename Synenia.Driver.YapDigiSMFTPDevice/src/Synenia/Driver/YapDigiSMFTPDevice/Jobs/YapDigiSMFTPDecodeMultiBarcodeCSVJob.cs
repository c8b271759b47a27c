/*
 * Turns one split CSV record into a YapDigiMultiBarcodeFile by reading seven columns with a
 * running index and skipping the second. Any parse or index failure is caught, and the partly
 * filled object is returned marked as corrupted.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Jobs;
using Synenia.Driver.YapFtpClient;
using System;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    /// <summary>
    /// Decode CSV file and get YapDigiMultiBarcodeFile.
    /// </summary>
    internal sealed class YapDigiSMFTPDecodeMultiBarcodeCSVJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        public YapDigiSMFTPDecodeMultiBarcodeCSVJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiMultiBarcodeFile sourceFile = new YapDigiMultiBarcodeFile();
            int index = 0;

            try
            {
                sourceFile.BarcodeNumber = Int32.Parse(fields[index++]);
                index++; // FlagForDeleting
                sourceFile.YapSm120MultiBarcodeTypes = (YapSm120MultiBarcodeTypes)(Int32.Parse(fields[index++]));
                sourceFile.YapSm120BarcodeType = (YapSm120BarcodeTypes)(Int32.Parse(fields[index++]));
                // Column 4 is stored exactly as given, with no parsing or quote removal in this
                // method.
                sourceFile.Data = fields[index++];
                sourceFile.Link2DBarcodeText = Int32.Parse(fields[index++]);
                sourceFile.LinkDynamicBarcode = Int32.Parse(fields[index++]);
            }
            catch (Exception ex)
            {
                sourceFile.IsCorrupted = true;
                // index is already one past the failing column, so a non-numeric column 5 reports
                // i: 6, and a record with only five fields also reports i: 6.
                sourceFile.CorruptedInfo = "i: " + index.ToString() + " - " + ex.ToString();
            }

            return sourceFile;
        }
    }
}
