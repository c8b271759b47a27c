/*
 * Abstract base that the decode jobs derive from; it only passes the device to
 * YapDigiSMTCPAbstractDecodeJob.
 */
namespace DecodeJobs
{
    using Synenia.Driver.YapDigiDevice;
    using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

    internal abstract class DecodeJobBase : YapDigiSMTCPAbstractDecodeJob
    {
        public DecodeJobBase(YapDigiAbstractDevice device) : base(device)
        {
        }
    }
}
