/*
 * Abstract base that the encode jobs derive from; it only passes the device to
 * YapDigiSMTCPAbstractEncodeJob.
 */
namespace EncodeJobs
{
    using Synenia.Driver.YapDigiDevice;
    using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

    internal abstract class EncodeJobBase : YapDigiSMTCPAbstractEncodeJob
    {
        public EncodeJobBase(YapDigiAbstractDevice device) : base(device)
        {
        }
    }
}
