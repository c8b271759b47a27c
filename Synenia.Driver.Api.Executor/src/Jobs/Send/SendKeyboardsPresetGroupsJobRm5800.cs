/*
 * Sets up the keyboard structure that button layouts rely on. Execute first sends one department,
 * code 99 named "Keyboard". A second send then carries one main group per preset group plus the
 * fixed main menu group 997, all linked to department 99. The two sends go out in that order, each
 * with the delete-existing argument false.
 */
using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.ToDigiFile;
using Synenia.Driver.Api.Models.DataUpdate.Keyboards;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.Api.Executor.Jobs.Send
{
	internal class SendKeyboardsPresetGroupsJobRm5800 : BaseSendJob
	{
		#region Files

		private readonly DataUpdateKeyboardPresetGroups _dataSet;

		#endregion

		private readonly DataUpdateKeyboardPresetGroupsToDigiMainGroupFileConverter _converter;

		/// <summary>initializes</summary>
		/// <param name="context"></param>
		/// <param name="dataSet"></param>
		public SendKeyboardsPresetGroupsJobRm5800(DriverContext context, DataUpdateKeyboardPresetGroups dataSet)
			: base(context)
		{
			_dataSet = dataSet;

			_converter = new DataUpdateKeyboardPresetGroupsToDigiMainGroupFileConverter(context);
		}

		/// <summary>Eventual maximum progress</summary>
		public override double MaxProgress => _dataSet.DeleteExisting || _dataSet.Items.Any() ? 1 : 0;

		/// <summary>runs the job</summary>
		/// <param name="device">device</param>
		public override void Execute(IDevice device)
		{
			Context.StartStep("Sending Keyboard preset groups");
			var items = _dataSet.Items;

			var filesToSend = new List<YapDigiAbstractFile>();

			filesToSend.Add(new YapDigiDepartmentFile
			{
				DepartmentCode = 99,
				DepartmentName = new YapDigiDeviceString { Text = "Keyboard" }
			});

			SendAllFiles(device, filesToSend, false, items, YapDeviceSupportedFileTypes.DepartmentGroups);

			// Emptied so the second send carries only main group records.
			filesToSend.Clear();

			foreach (var item in items)
			{
				// Preset group numbers map to main group codes by adding 1000, so group 5 becomes
				// 1005.
				var mainGroupNumber = item.Number + 1000;

				// A null name is sent as an empty string.
				filesToSend.Add(new YapDigiMainGroupFile
				{
					MainGroupCode = mainGroupNumber,
					MainGroupName = new YapDigiDeviceString { Text = item.Name ?? "" },
					ImagePath = GetAbsolutePath(item.ImagePath),
					LinkedDepartmentCode = 99,
				});
			}

			// Added after the loop, so group 997 is sent even when there are no preset groups;
			// SendKeyboardsJobRm5800 places its main menu buttons in this group.
			filesToSend.Add(new YapDigiMainGroupFile
			{
				MainGroupCode = 997,
				MainGroupName = new YapDigiDeviceString { Text = "Main Menu" },
				LinkedDepartmentCode = 99,
			});

			SendAllFiles(device, filesToSend, false, items, YapDeviceSupportedFileTypes.MainGroups);

			Context.CurrentProgress += MaxProgress;
		}
	}
}
