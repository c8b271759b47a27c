/*
 * Returns an empty YapDigiTraceabilityFile for any row; the parsed fields are not read, so nothing
 * from the CSV reaches the result.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPDecodeTraceabilityCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        public YapDigiSMFTPDecodeTraceabilityCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            return new YapDigiTraceabilityFile();
        }
    }
}
