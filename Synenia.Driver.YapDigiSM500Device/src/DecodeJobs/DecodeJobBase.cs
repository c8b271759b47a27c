using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace DecodeJobs
{
    /// <summary>
    /// This abstract job will be the base for every decoding routine. Inherits all structure and content of YapDigiSMTCPAbstractDecodeJob!
    /// </summary>
    internal abstract class DecodeJobBase : YapDigiSMTCPAbstractDecodeJob
    {
        /// <summary>
        /// Adds nothing to the base class; it is the common parent for SM500 decode jobs.
        /// </summary>
        public DecodeJobBase(YapDigiAbstractDevice device) : base(device)
        {

        }
    }
}
