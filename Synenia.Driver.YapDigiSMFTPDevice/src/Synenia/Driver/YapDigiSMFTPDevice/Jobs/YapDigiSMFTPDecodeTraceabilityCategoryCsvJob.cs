/*
 * Decodes one CSV row into a YapDigiTraceabilityCategoryFile: the number from column 0, the delete
 * flag column skipped, and the name from column 2. Any failure is recorded as corruption.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPDecodeTraceabilityCategoryCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        public YapDigiSMFTPDecodeTraceabilityCategoryCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            var traceabilityCategoryFile = new YapDigiTraceabilityCategoryFile();
            var i = 0;
            try
            {
                traceabilityCategoryFile.CategoryNumber = int.Parse(fields[i++]);
                i++;
                // Writes into the CategoryName object that the new file already holds; if that
                // object is null, the exception lands in the catch.
                traceabilityCategoryFile.CategoryName.Text = fields[i++];
            }
            catch (Exception e)
            {
                traceabilityCategoryFile.IsCorrupted = true;
                traceabilityCategoryFile.CorruptedInfo = "i: " + i + " - " + e;
            }
            return traceabilityCategoryFile;
        }
    }
}
