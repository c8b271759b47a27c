/*
 * Builds and sends the keyboard button layout as main group container records. Execute turns each
 * code lookup or product code key into a button record and also copies most of them into the
 * shared group 2001. When there is no explicit menu key, it adds main menu (997) buttons. It can
 * also pad unused positions with delete records, then sorts and sends everything in one batch.
 * CreateFile and DeleteKey build the single records, and all working state lives in local lists
 * inside Execute.
 */
using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.Api.Executor.Converters.ToDigiFile;
using Synenia.Driver.Api.Models.DataUpdate.Keyboards;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSM5500Device.Jobs;

namespace Synenia.Driver.Api.Executor.Jobs.Send
{
	internal class SendKeyboardsJobRm5800 : BaseSendJob
	{
		#region Files

		/// <summary>
		/// The keyboards to send; Execute reads its Items and its DeleteExisting flag.
		/// </summary>
		private readonly DataUpdateKeyboards _dataSet;

		#endregion

		/// <summary>initializes</summary>
		/// <param name="context"></param>
		/// <param name="dataSet"></param>
		public SendKeyboardsJobRm5800(DriverContext context, DataUpdateKeyboards dataSet)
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
			Context.StartStep("Sending Keyboards");

			var items = _dataSet.Items;
			var converter = new DataUpdateKeyboardPresetGroupToDigiPresetGroupNameFileConverter();

			var mainGroupNumbers = new List<int>();
			var fileList = new List<YapDigiPluMainGroupContainerFile>();

			var currentMainMenuState = 0;

			foreach (var item in items)
			{
				// Only keys whose action is code lookup or product code become buttons; all others
				// are skipped. Sorting by key number keeps the collected group numbers in
				// ascending key order, which in turn sets the order of the main menu buttons
				// below.
				foreach (var record in item.Items.Where(m => m.Action == DataUpdateKeyboardKeyAction.CodeLookup || m.Action == DataUpdateKeyboardKeyAction.ProductCode).OrderBy(m => m.Number))
				{
					// The group is 1001 plus the helper's preset group index, so an index of 3
					// gives group 1004 and an index of 10 gives 1011, the main menu case.
					var mainGroupNumber = 1001 + new YapDigiSM5500PresetKeyNumberHelper().GetPresetGroupNumber(record.Number);

					if (record.Number == 2002)
					{
						mainGroupNumber = 2002; // scale special items group
					}

					// Recorded for every key, duplicates included; later steps use this list to
					// decide which groups get main menu buttons and delete padding.
					mainGroupNumbers.Add(mainGroupNumber);

					// A main menu key goes into group 997 as a subgroup link, with no
					// ContainerCode and no copy in group 2001.
					if (mainGroupNumber == 1011) // main menu button
					{
						// For a code lookup the value is the code itself; otherwise it names a
						// preset group, so a value of "5" links to group 1006. int.Parse throws on
						// a value that is not an integer.
						fileList.Add(new YapDigiPluMainGroupContainerFile
						{
							MainGroupCode = 997,
							ObjectType = YapDigiPluMainGroupContainerFileObjectType.SubGroup,
							ObjectCode = record.Action == DataUpdateKeyboardKeyAction.CodeLookup ? int.Parse(record.Value) : int.Parse(record.Value) + 1001,
							ShortName = record.Text,
							ButtonPosition = record.Number,
						});
					}
					else
					{
						fileList.Add(CreateFile(record, mainGroupNumber));

						// Every other key, except those in group 2002, is also copied into group
						// 2001 at the same button position.
						if (mainGroupNumber != 2002) //scale special items - half way there!
						{
							mainGroupNumbers.Add(2001);
							fileList.Add(CreateFile(record, 2001));
						}
					}
				}
			}

			currentMainMenuState = 0;

			// With no explicit main menu key, each collected group number becomes a main menu
			// (997) button, numbered from 0 in the order found. Each group appears only once.
			if (!mainGroupNumbers.Contains(1011))
			{
				// Keys in group 1002 give the list [1002, 2001, 1002, 2001]; Distinct leaves 1002
				// and 2001, which get positions 0 and 1.
				foreach (var mainGroupNumber in mainGroupNumbers.Distinct())
				{
					// let's bump up the main menu
					if (mainGroupNumber != 2002)
					{
						// Inserted at the front of the list; the final order is set by the sort
						// before sending.
						fileList.Insert(0, new YapDigiPluMainGroupContainerFile
						{
							MainGroupCode = 997,
							ObjectType = YapDigiPluMainGroupContainerFileObjectType.SubGroup,
							ObjectCode = mainGroupNumber,
							ShortName = "",
							ContainerCode = 0,
							ButtonPosition = currentMainMenuState++
						});
					}
				}
			}

			if (_dataSet.DeleteExisting)
			{
				// Covers 997 and 1000 to 1099, which is 101 groups. In each group, every position
				// from 0 to 254 that has no button record gets a delete record.
				for (var groupNumber = 997; groupNumber < 1100; groupNumber++)
				{
					if (groupNumber == 998 || groupNumber == 999)
					{
						continue;
					}

					// Built after the main menu records were inserted, so their positions in group
					// 997 are spared as well.
					var existingButtonNumbers = new HashSet<int>(fileList.OfType<YapDigiPluMainGroupContainerFile>().Where(m => m.MainGroupCode == groupNumber).Select(m => m.ButtonPosition));

					for (var buttonNumber = 0; buttonNumber < 255; buttonNumber++)
					{
						if (!existingButtonNumbers.Contains(buttonNumber))
						{
							fileList.Add(DeleteKey(groupNumber, buttonNumber));
						}
					}
				}

				// Group 2001 lies outside the loop range, so it is padded only when some key was
				// copied into it.
				if (mainGroupNumbers.Contains(2001))
				{
					var existingButtonNumbers = new HashSet<int>(fileList.OfType<YapDigiPluMainGroupContainerFile>().Where(m => m.MainGroupCode == 2001).Select(m => m.ButtonPosition));

					for (var buttonNumber = 0; buttonNumber < 255; buttonNumber++)
					{
						if (!existingButtonNumbers.Contains(buttonNumber))
						{
							fileList.Add(DeleteKey(2001, buttonNumber));
						}
					}
				}
			}

			if (mainGroupNumbers.Contains(2002)) // scale special items group
			{
				var filesPerGroup = fileList.OfType<YapDigiPluMainGroupContainerFile>().Where(m => m.MainGroupCode == 2002).ToList();

				// Adds delete records for positions 1 up to one less than the number of group 2002
				// records collected; with a single such record nothing is added.
				for (var buttonNumber = 1; buttonNumber < filesPerGroup.Count(); buttonNumber++) // only delete after 0 because we need main group then
				{
					fileList.Add(DeleteKey(2002, buttonNumber));
				}
			}

			// OrderBy is stable, so records with equal group code and RecordNumber keep their list
			// order.
			var files = fileList.OrderBy(m => m.MainGroupCode).ThenBy(m => m.RecordNumber).OfType<YapDigiAbstractFile>().ToList();

			// The delete-existing argument is false here; removals travel as the FlagForDeleting
			// records built above.
			SendAllFiles(device, files, false, items, YapDeviceSupportedFileTypes.PluMainGroupContainerFile);

			// Adds 1 when there was anything to do, matching MaxProgress.
			Context.CurrentProgress += MaxProgress;
		}

		/// <summary>
		/// Code lookup keys become PLU entries; other keys become subgroup links to group value +
		/// 1001. A missing container number becomes 0.
		/// </summary>
		public YapDigiPluMainGroupContainerFile CreateFile(DataUpdateKeyboardKey record, int mainGroup)
		{
			return new YapDigiPluMainGroupContainerFile
			{
				MainGroupCode = mainGroup,
				ObjectType = record.Action == DataUpdateKeyboardKeyAction.CodeLookup ? YapDigiPluMainGroupContainerFileObjectType.PluCode : YapDigiPluMainGroupContainerFileObjectType.SubGroup,
				ObjectCode = record.Action == DataUpdateKeyboardKeyAction.CodeLookup ? int.Parse(record.Value) : int.Parse(record.Value) + 1001,
				ShortName = record.Text,
				ContainerCode = record.ContainerNumber ?? 0,
				ButtonPosition = record.Number
			};
		}

		/// <summary>
		/// Only the group, the position and the delete flag are set; the record marks that button
		/// position for removal.
		/// </summary>
		public YapDigiPluMainGroupContainerFile DeleteKey(int mainGroup, int keyNumber)
		{
			return new YapDigiPluMainGroupContainerFile
			{
				MainGroupCode = mainGroup,
				FlagForDeleting = true,
				ButtonPosition = keyNumber
			};
		}
	}
}
