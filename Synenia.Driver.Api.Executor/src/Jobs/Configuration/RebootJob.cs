/*
 * Asks the device to reboot inside a connected scope unless the run is a dry run. A device without
 * remote reboot support produces a warning instead of an error. Progress advances by one step in
 * every case.
 */
using Synenia.Driver.Api.Executor.Jobs.Send;
using Synenia.Driver.Api.Executor.Utils;
using Synenia.Driver.Api.Models.DataUpdate.Configuration;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Exceptions;

#pragma warning disable 1591

namespace Synenia.Driver.Api.Executor.Jobs.Configuration
{
    internal class RebootJob : BaseSendJob
    {
        private readonly DataUpdateReboot _dataSet;

        public RebootJob(DriverContext context, DataUpdateReboot dataSet)
            : base(context)
        {
            _dataSet = dataSet;
        }

        public override double MaxProgress
        {
            get { return 1; }
        }

        public override void Execute(IDevice device)
        {
            Context.StartStep("Rebooting...");

            // A dry run skips the connection entirely, yet progress is still advanced below.
            if (!Config.DryRun)
            {
                // The helper's result is disposed at the end of the block, so the connected scope
                // ends right after the reboot attempt.
                using (ConnectionHelper.Connected(device))
                {
                    ExecuteInternal(device);
                }
            }

            Context.CurrentProgress += MaxProgress;
        }

        private void ExecuteInternal(IDevice device)
        {
            try
            {
                device.Reboot();
            }
            catch (YapDeviceMethodNotSupportedException)
            {
                // A device that cannot reboot remotely only logs a warning. The job still counts
                // as done, and any other exception propagates.
                Context.Warn("Remote reboot not supported. Operation cancelled");
            }
        }
    }
}
