/*
 * Parses one comma-separated password record: it skips three columns, then reads the code and the
 * password columns in order. Empty optional columns are passed over by advancing the index. Any
 * parse failure or missing column marks the file corrupted, with the index reached and the
 * exception text. The file is returned either way.
 */
using System;
using System.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;
using Dps5600Printing;

namespace PasswordDecoding
{
	internal sealed class PasswordFileReader : Dps5600FormatJob
	{
		public PasswordFileReader(YapDigiAbstractDevice device) : base(device)
		{
		}

        public override YapDigiAbstractFile ProcessJob(string line)
		{
			YapDigiPasswordFile yapDigiPasswordFile = new YapDigiPasswordFile();
			int index = 0;
			string[] values = YapCSVKontroler.Interpretuj(line, ',').ToArray<string>();
			try
			{
				index++;
				index++;
				index++;
				// An empty code column leaves PasswordCode unset and moves to the next column.
				if (values[index] != string.Empty)
				{
					yapDigiPasswordFile.PasswordCode = int.Parse(values[index++]);
				}
				else
				{
					index++;
				}
				// The writer puts the delete flag in this column, so it is skipped here.
				index++;
				yapDigiPasswordFile.SModePassword = int.Parse(values[index++]);
				if (values[index] != string.Empty)
				{
					yapDigiPasswordFile.SchedulePassword = int.Parse(values[index++]);
				}
				else
				{
					index++;
				}
				yapDigiPasswordFile.SModePassword = int.Parse(values[index++]);
				yapDigiPasswordFile.XModePassword = int.Parse(values[index++]);
				yapDigiPasswordFile.PModePassword = int.Parse(values[index++]);
				yapDigiPasswordFile.PModePassword = int.Parse(values[index++]);
			}
			catch (Exception ex)
			{
				yapDigiPasswordFile.IsCorrupted = true;
				yapDigiPasswordFile.CorruptedInfo = "i: " + index.ToString() + " - " + ex.ToString();
			}
			return yapDigiPasswordFile;
		}
	}
}
