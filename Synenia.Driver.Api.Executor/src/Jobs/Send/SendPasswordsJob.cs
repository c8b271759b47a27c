/*
 * Sends passwords to the device: Execute converts each password entry into a password file, sends
 * them in one batch with the DeleteExisting flag passed through, and then advances the progress by
 * MaxProgress.
 */
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.ToDigiFile;
using Synenia.Driver.Api.Models.DataUpdate.Passwords;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.Api.Executor.Jobs.Send
{
	internal class SendPasswordsJob : BaseSendJob
	{
		#region Files

		private readonly DataUpdatePasswords _dataSet;

		#endregion

		/// <summary>initializes</summary>
		/// <param name="context"></param>
		/// <param name="dataSet"></param>
		public SendPasswordsJob(DriverContext context, DataUpdatePasswords dataSet)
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
			Context.StartStep("Sending passwords");

			var items = _dataSet.Items;

			var converter = new DataUpdatePasswordToDigiFileConverter();
			// ConvertFiles yields password files; the cast is needed because SendAllFiles takes a
			// list of the base file type.
			var files = ConvertFiles<DataUpdatePassword, YapDigiPasswordFile>(items, converter).Cast<YapDigiAbstractFile>().ToList();
			SendAllFiles(device, files, _dataSet.DeleteExisting, items, YapDeviceSupportedFileTypes.Passwords);

			// MaxProgress is 1 when DeleteExisting is set or any password exists, else 0, so an
			// empty run leaves progress unchanged.
			Context.CurrentProgress += MaxProgress;
		}
	}
}
