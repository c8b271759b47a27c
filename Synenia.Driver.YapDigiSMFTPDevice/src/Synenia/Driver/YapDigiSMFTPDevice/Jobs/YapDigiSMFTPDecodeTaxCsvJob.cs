/*
 * Decodes one CSV row into a YapDigiTaxFile by reading columns in the order the tax encoder writes
 * them, and marks the result as corrupted on any parse or index failure.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;
using Synenia.Driver.YapFtpClient.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPDecodeTaxCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        public YapDigiSMFTPDecodeTaxCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            var taxFile = new YapDigiTaxFile();
            var i = 0;
            try
            {
                taxFile.TaxNumber = int.Parse(fields[i++]);
                // Skips the delete flag column.
                i++;
                taxFile.TaxValue = int.Parse(fields[i++]);
                // The cast does not check the enum range, so an integer with no named YapTaxTypes
                // member is stored as it is.
                taxFile.TaxType = (YapTaxTypes)(int.Parse(fields[i++]));
            }
            catch (Exception e)
            {
                taxFile.IsCorrupted = true;
                taxFile.CorruptedInfo = "i: " + i + " - " + e;
            }
            return taxFile;
        }
    }
}
