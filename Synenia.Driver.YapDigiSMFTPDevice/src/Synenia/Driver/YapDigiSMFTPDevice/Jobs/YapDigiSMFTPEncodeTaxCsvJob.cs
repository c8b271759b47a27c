/*
 * Writes a YapDigiTaxFile as one CSV line in the column order the tax decoder reads: number,
 * delete flag, value and type, each followed by a comma.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPEncodeTaxCsvJob : YapDigiSMFTPAbstractEncodeJob
    {
        public YapDigiSMFTPEncodeTaxCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            var taxFile = (YapDigiTaxFile)supportedFile;
            var dataString = string.Empty;

            dataString += taxFile.TaxNumber + ",";
            dataString += Convert.ToByte(taxFile.FlagForDeleting) + ",";
            // Invariant culture keeps the value free of culture-specific formatting.
            dataString += Convert.ToString(taxFile.TaxValue, System.Globalization.CultureInfo.InvariantCulture) + ",";
            // The enum is written as its integer so the decoder can cast it back.
            dataString += (int)taxFile.TaxType + ",";

            var streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            streamWriter.WriteLine(dataString);
            streamWriter.Flush();
        }
    }
}
