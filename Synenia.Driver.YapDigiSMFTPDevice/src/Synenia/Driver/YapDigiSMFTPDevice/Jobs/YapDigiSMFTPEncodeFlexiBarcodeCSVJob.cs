/*
 * Writes a YapDigiFlexiBarcodeFile as one CSV line in the same sixteen-column order that the flexi
 * barcode decoder reads, filling the columns the object does not carry with fixed values. Enums
 * and flags are written as integers, and every column, the last one included, is followed by a
 * comma.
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
    /// Encode YapDigiFlexiBarcodeFile to CSV stream.
    /// </summary>
    internal sealed class YapDigiSMFTPEncodeFlexiBarcodeCSVJob : YapDigiSMFTPAbstractEncodeJob
    {
        public YapDigiSMFTPEncodeFlexiBarcodeCSVJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, System.IO.Stream dataStream)
        {
            // The as cast gives null for any other file type, and the first property read then
            // throws NullReferenceException.
            YapDigiFlexiBarcodeFile destinationFile = supportedFile as YapDigiFlexiBarcodeFile;

            String csvFile = String.Empty;

            csvFile += destinationFile.BarcodeNumber.ToString() + ",";
            csvFile += Convert.ToByte(destinationFile.FlagForDeleting).ToString() + ",";
            csvFile += ((Int32)destinationFile.FlagType).ToString() + ",";
            csvFile += destinationFile.ItemCodeDigitNumber.ToString() + ",";
            csvFile += destinationFile.ProgramData1DigitNumber.ToString() + ",";
            csvFile += destinationFile.ProgramData2DigitNumber.ToString() + ",";
            // Columns 6, 7 and 9 are placeholders: column 6 is left empty, and columns 7 and 9 are
            // always 0.
            csvFile += ",";
            csvFile += "0" + ",";
            if (destinationFile.FlagOfLastCheckDigit)
                csvFile += "1" + ",";
            else
                csvFile += "0" + ",";
            csvFile += "0" + ",";
            csvFile += ((Int32)destinationFile.ProgramData1).ToString() + ",";
            csvFile += ((Int32)destinationFile.ProgramData2).ToString() + ",";
            csvFile += ((Int32)destinationFile.ProgramData1Shift).ToString() + ",";
            csvFile += ((Int32)destinationFile.ProgramData2Shift).ToString() + ",";
            if (destinationFile.FlagOfIndiaCode128)
                csvFile += "1" + ",";
            else
                csvFile += "0" + ",";
            // With the comma after this sixteenth column, splitting the line on commas yields
            // seventeen parts, the last one empty.
            csvFile += "0" + ","; // Jan

            // The writer is flushed but not disposed, so dataStream stays open for the caller, and
            // WriteLine ends the line with the writer's default newline.
            StreamWriter outputStreamWriter = new StreamWriter(dataStream, this.CharacterEncoding);

            outputStreamWriter.WriteLine(csvFile);
            outputStreamWriter.Flush();
        }
    }
}
