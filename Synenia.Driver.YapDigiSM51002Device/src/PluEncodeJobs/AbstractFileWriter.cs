/*
 * Abstract base for encode jobs; it only passes the device to YapDigiSMTCPAbstractEncodeJob's
 * constructor.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace PluEncodeJobs
{
    abstract class AbstractFileWriter : YapDigiSMTCPAbstractEncodeJob
    {
        public AbstractFileWriter(YapDigiAbstractDevice device)
            : base(device)
        {
        }
    }
}
