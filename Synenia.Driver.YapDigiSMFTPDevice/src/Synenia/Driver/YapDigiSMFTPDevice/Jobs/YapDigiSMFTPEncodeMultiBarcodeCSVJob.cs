/*
 * Writes a YapDigiMultiBarcodeFile as one CSV line of seven columns in the order the multi barcode
 * decoder reads. Enums and the delete flag are written as integers, with a comma after every
 * column.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Jobs;
using Synenia.Driver.YapFtpClient;
using System;
using System.IO;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    /// <summary>
    /// Encode YapDigiMultiBarcodeFile to CSV stream file.
    /// </summary>
    internal sealed class YapDigiSMFTPEncodeMultiBarcodeCSVJob : YapDigiSMFTPAbstractEncodeJob
    {
        public YapDigiSMFTPEncodeMultiBarcodeCSVJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, System.IO.Stream dataStream)
        {
            YapDigiMultiBarcodeFile destinationFile = supportedFile as YapDigiMultiBarcodeFile;

            String csvFile = String.Empty;

            csvFile += destinationFile.BarcodeNumber.ToString() + ",";
            // Convert.ToByte turns the flag into 1 or 0.
            csvFile += Convert.ToByte(destinationFile.FlagForDeleting).ToString() + ",";
            csvFile += ((Int32)destinationFile.YapSm120MultiBarcodeTypes).ToString() + ",";
            csvFile += ((Int32)destinationFile.YapSm120BarcodeType).ToString() + ",";
            // Only the data column is wrapped in double quotes, so AB12 becomes "AB12"; the
            // characters inside Data are written unchanged.
            csvFile += "\"" + destinationFile.Data + "\",";
            csvFile += destinationFile.Link2DBarcodeText.ToString() + ",";
            csvFile += destinationFile.LinkDynamicBarcode.ToString() + ",";

            // Flushing without disposing the writer leaves dataStream open for the caller.
            StreamWriter outputStreamWriter = new StreamWriter(dataStream, this.CharacterEncoding);

            outputStreamWriter.WriteLine(csvFile);
            outputStreamWriter.Flush();
        }
    }
}
