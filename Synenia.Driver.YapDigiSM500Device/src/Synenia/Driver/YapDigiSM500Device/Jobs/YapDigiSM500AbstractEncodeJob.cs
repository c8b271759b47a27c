/*
 * Base type for SM500 encode jobs; it adds nothing and passes the device straight to the SM TCP
 * encode job base.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace Synenia.Driver.YapDigiSM500Device.Jobs
{
    internal abstract class YapDigiSM500AbstractEncodeJob : YapDigiSMTCPAbstractEncodeJob
    {
        protected YapDigiSM500AbstractEncodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }        
    }
}
