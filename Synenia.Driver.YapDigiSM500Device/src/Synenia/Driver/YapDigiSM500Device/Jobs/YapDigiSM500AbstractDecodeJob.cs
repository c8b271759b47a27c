/*
 * Base type for SM500 decode jobs; it adds nothing and passes the device straight to the SM TCP
 * decode job base.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace Synenia.Driver.YapDigiSM500Device.Jobs
{
    internal abstract class YapDigiSM500AbstractDecodeJob : YapDigiSMTCPAbstractDecodeJob
    {
        protected YapDigiSM500AbstractDecodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }        
    }
}
