using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace EncodeJobs
{
    /// <summary>
    /// This abstract job will be the base for every encoding routine. Inherits all structure and content of YapDigiSMTCPAbstractEncodeJob!
    /// </summary>
    internal abstract class EncodeJobBase : YapDigiSMTCPAbstractEncodeJob
    {
        /// <summary>
        /// Adds nothing to the base class; it is the common parent for SM500 encode jobs.
        /// </summary>
        public EncodeJobBase(YapDigiAbstractDevice device) : base(device)
        {

        }
    }
}
