/*
 * Clears the device's memory as a single progress step. Outside dry-run mode it opens a connection
 * scope around the device call and turns an unsupported-operation error into a warning. In dry run
 * the device is never contacted, but the step still counts as complete.
 */
using Synenia.Driver.Api.Executor.Jobs.Send;
using Synenia.Driver.Api.Executor.Utils;
using Synenia.Driver.Api.Models.DataUpdate.Configuration;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Exceptions;

namespace Synenia.Driver.Api.Executor.Jobs.Configuration
{
	/// <summary>
	/// Clear memory job
	/// </summary>
	internal class ClearMemoryJob : BaseSendJob
	{
		private readonly DataUpdateClearMemory _dataSet;

		public ClearMemoryJob(DriverContext context, DataUpdateClearMemory dataSet)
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
			Context.StartStep("Clearing memory...");
			if (!Config.DryRun)
			{
				// The scope returned here is disposed when the block ends, even if ExecuteInternal
				// throws.
				using (ConnectionHelper.Connected(device))
				{
					ExecuteInternal(device);
				}
			}

			// Reached in dry run, after a successful clear and after the unsupported warning; any
			// other device exception skips it.
			Context.CurrentProgress += MaxProgress;
		}

		private void ExecuteInternal(IDevice device)
		{
			try
			{
				device.ClearMemory();
			}
			catch (YapDeviceMethodNotSupportedException)
			{
				Context.Warn("Remote clear memory not supported. Operation cancelled");
			}
		}
	}
}
