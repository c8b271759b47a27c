/*
 * Decodes one CSV row into a YapDigiTraceabilityKindFile: the number from column 0, the delete
 * flag column skipped, and the name from column 2. Any failure is recorded as corruption.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPDecodeTraceabilityKindCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        public YapDigiSMFTPDecodeTraceabilityKindCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            var traceabilityKindFile = new YapDigiTraceabilityKindFile();
            var i = 0;
            try
            {
                traceabilityKindFile.KindNumber = int.Parse(fields[i++]);
                i++;
                // Writes into the KindName object that the new file already holds; if that object
                // is null, the exception lands in the catch.
                traceabilityKindFile.KindName.Text = fields[i++];
            }
            catch (Exception e)
            {
                traceabilityKindFile.IsCorrupted = true;
                traceabilityKindFile.CorruptedInfo = "i: " + i + " - " + e;
            }
            return traceabilityKindFile;
        }
    }
}
