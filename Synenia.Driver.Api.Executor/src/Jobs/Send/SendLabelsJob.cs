/*
 * Sends label print formats. Execute drops labels numbered above 2000 with a warning and adjusts
 * the rest for a DPS5600 device. It then converts each label to a print format file and sends
 * them, passing DeleteExisting through.
 */
using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.ToDigiFile;
using Synenia.Driver.Api.Models.DataUpdate.Labels;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiDPS5600Device;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Jobs.Send
{
	internal class SendLabelsJob : BaseSendJob
	{
		#region Files

		private readonly DataUpdateLabels _dataSet;

		#endregion

		/// <summary>initializes</summary>
		/// <param name="context"></param>
		/// <param name="dataSet"></param>
		public SendLabelsJob(DriverContext context, DataUpdateLabels dataSet)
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
			Context.StartStep("Sending labels");

			// Keeps labels numbered up to 2000: label 2000 passes, while 2001 gets a warning and
			// is left out.
			var allRecords = GetValidRecords(_dataSet.Items);

			// Must run before conversion so the files carry the shifted numbers and swapped
			// angles.
			FixDPS5600Rotation(device, allRecords);

			var converter = new DataUpdateLabelToDigiPrintFormatFileConverter();
			var files = ConvertFiles<DataUpdateLabel, YapDigiPrintFormatFile>(allRecords, converter).Cast<YapDigiAbstractFile>().ToList();

			SendAllFiles(device, files, _dataSet.DeleteExisting, allRecords, YapDeviceSupportedFileTypes.LabelFormats);

			Context.CurrentProgress += MaxProgress;
		}

		private static void FixDPS5600Rotation(IDevice device, List<DataUpdateLabel> allRecords)
		{
			// Other device types get the labels unchanged.
			if (device is YapDigiDPS5600Device.YapDigiDPS5600Device)
			{
				foreach (var item in allRecords)
				{
					// The label objects are changed in place, so the data set's own labels keep
					// the shift; label 5 is sent as 25.
					item.Number = item.Number + 20;
					foreach (var field in item.Fields)
					{
						// Only angles of exactly 90 and 270 are swapped; 0, 180 and any other
						// angle stay as they are.
						if (field.Angle == 90.0)
						{
							field.Angle = 270;
						}
						else if (field.Angle == 270.0)
						{
							field.Angle = 90;
						}
					}
				}
			}
		}

		private List<DataUpdateLabel> GetValidRecords(IEnumerable<DataUpdateLabel> allItems)
		{
			var validRecords = allItems.Where(m => m.Number <= 2000).ToList();

			// Each dropped label produces one warning that names its number.
			foreach (var item in allItems.Where(m => m.Number > 2000).ToList())
			{
				Context.Warn("Label with number={0} cannot be sent to device (>99)", item.Number);
			}

			return validRecords;
		}
	}
}
