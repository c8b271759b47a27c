/*
 * Adds the Execute(device) entry point that send jobs implement for ITransmissionSendJob.
 */
using Synenia.Driver.YapDevice;

namespace Synenia.Driver.Api.Executor.Jobs.Send
{
    internal abstract class BaseSendJob : BaseJob, ITransmissionSendJob
    {
        protected BaseSendJob(DriverContext context) : base(context)
        {
        }

        public abstract void Execute(IDevice device);
    }
}
