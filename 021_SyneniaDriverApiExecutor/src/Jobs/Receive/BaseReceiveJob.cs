using Synenia.Driver.Api.Models.DataUpdate;
using Synenia.Driver.YapDevice;

namespace Synenia.Driver.Api.Executor.Jobs.Receive
{
    /// <summary>
    /// Base for jobs that read one kind of data from the device into a shared DataUpdate.
    /// </summary>
    internal abstract class BaseReceiveJob : BaseJob, ITransmissionReceiveJob<DataUpdate>
    {
        /// <summary>
        /// One step by default; jobs that report in several stages override this.
        /// </summary>
        public override double MaxProgress
        {
            get { return 1; }
        }

        public abstract void Execute(IDevice device, DataUpdate output);

        protected BaseReceiveJob(DriverContext context) : base(context)
        {
        }
    }
}
