/*
 * Writes one comma-separated password record: the date as yyyyMMdd, an empty column, a zero, the
 * password code and the delete flag as 0 or 1. Six password columns follow, each formatted by
 * IntNumberToSpecialFormat with 6 as its second argument. The column order is the same one
 * PasswordFileReader reads back after its three skipped columns. The line is written in the
 * device's code page, and the writer is flushed but not closed.
 */
using Synenia.Driver.YapDigiDevice;
using System;
using Synenia.Driver.YapDigiFiles;
using System.Text;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiDevice.Tools;
using System.IO;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Dps5600Labels;

namespace PasswordEncoding
{
	internal sealed class PasswordFileWriter : Dps5600EncodeJobBase
	{
		public PasswordFileWriter(YapDigiAbstractDevice device) : base(device)
		{
		}

        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
		{
			YapDigiPasswordFile yapDigiPasswordFile = file as YapDigiPasswordFile;
			string text = string.Empty;
			text += DateTime.Now.ToString("yyyyMMdd") + ",";
			text += ",";
			text += "0,";
			text = text + yapDigiPasswordFile.PasswordCode + ",";
			text = text + Convert.ToByte(yapDigiPasswordFile.FlagForDeleting) + ",";
			// Each password goes through the base formatter before being joined, and every column,
			// including the last, ends with a comma.
			text = text + base.IntNumberToSpecialFormat(yapDigiPasswordFile.SModePassword, 6) + ",";
			text = text + base.IntNumberToSpecialFormat(yapDigiPasswordFile.SchedulePassword, 6) + ",";
			text = text + base.IntNumberToSpecialFormat(yapDigiPasswordFile.SModePassword, 6) + ",";
			text = text + base.IntNumberToSpecialFormat(yapDigiPasswordFile.XModePassword, 6) + ",";
			text = text + base.IntNumberToSpecialFormat(yapDigiPasswordFile.PModePassword, 6) + ",";
			text = text + base.IntNumberToSpecialFormat(yapDigiPasswordFile.PModePassword, 6) + ",";
			StreamWriter streamWriter = new StreamWriter(stream, Encoding.GetEncoding((int)base.Device.EncodingCharacters));
			streamWriter.WriteLine(text);
			streamWriter.Flush();
		}
	}
}
