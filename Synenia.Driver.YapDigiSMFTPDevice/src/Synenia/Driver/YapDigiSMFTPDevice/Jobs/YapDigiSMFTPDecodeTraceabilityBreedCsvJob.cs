/*
 * Decodes one CSV row into a YapDigiTraceabilityBreedFile: the number from column 0, the delete
 * flag column skipped, and the name from column 2. Any failure is recorded as corruption.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using System;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPDecodeTraceabilityBreedCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        public YapDigiSMFTPDecodeTraceabilityBreedCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            var traceabilityBreedFile = new YapDigiTraceabilityBreedFile();
            var i = 0;
            try
            {
                traceabilityBreedFile.BreedNumber = int.Parse(fields[i++]);
                i++;
                // Writes into the BreedName object that the new file already holds; if that object
                // is null, the exception lands in the catch.
                traceabilityBreedFile.BreedName.Text = fields[i++];
            }
            catch (Exception e)
            {
                traceabilityBreedFile.IsCorrupted = true;
                traceabilityBreedFile.CorruptedInfo = "i: " + i + " - " + e;
            }
            return traceabilityBreedFile;
        }
    }
}
