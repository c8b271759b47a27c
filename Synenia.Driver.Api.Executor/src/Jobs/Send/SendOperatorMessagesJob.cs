/*
 * Sends operator messages to the device. Execute converts each message entry into a host message
 * file with the shared conversion helper. It then sends the whole batch in one call, passing
 * DeleteExisting through. Progress rises by 1 only when there was something to send or delete.
 */
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.ToDigiFile;
using Synenia.Driver.Api.Models.DataUpdate.JobBatchSchedule;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Send
{
	internal class SendOperatorMessagesJob : BaseSendJob
	{
		#region Files

		private readonly DataUpdateOperatorMessagesFiles _dataSet;

		#endregion

		/// <summary>initializes</summary>
		/// <param name="context"></param>
		/// <param name="dataSet"></param>
		public SendOperatorMessagesJob(DriverContext context, DataUpdateOperatorMessagesFiles dataSet)
			: base(context)
		{
			_dataSet = dataSet;
		}

		/// <summary>Eventual maximum progress</summary>
		public override double MaxProgress => _dataSet.DeleteExisting || _dataSet.Items.Any() ? 1 : 0;

		/// <summary>runs the job</summary>
		/// <param name="device">device</param>
		public override void Execute(IDevice device)
		{
			Context.StartStep("Sending operator message data");

			var items = _dataSet.Items;

			var converter = new DataUpdateOperatorMessagesToDigiHostMessageFileConverter();
			// ConvertFiles yields host message files; the cast lets SendAllFiles take them as a
			// list of the base file type.
			var files = ConvertFiles<DataUpdateOperatorMessages, YapDigiHostMessageFile>(items, converter).Cast<YapDigiAbstractFile>().ToList();

			SendAllFiles(device, files, _dataSet.DeleteExisting, _dataSet.Items, YapDeviceSupportedFileTypes.OperatorMessages);

			// Adds MaxProgress, which is 1 when DeleteExisting is set or any item exists, and 0
			// otherwise.
			Context.CurrentProgress += MaxProgress;
		}
	}
}
