/*
 * Writes a fixed five-column line whatever file is passed: today's date as yyyyMMdd, an empty
 * column, 0, 1, and 0 for a false delete flag. The line uses the device's code page. The file
 * argument is never read.
 */
using Synenia.Driver.YapDigiDevice;
using System;
using Synenia.Driver.YapDigiFiles;
using System.Text;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiDevice.Tools;
using Dps5600Labels;
using System.IO;

namespace SimpleExport
{
	internal sealed class SimpleRecordWriter : Dps5600EncodeJobBase
	{
		public SimpleRecordWriter(YapDigiAbstractDevice device) : base(device)
		{
		}

        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
		{
			string text = string.Empty;
			text += DateTime.Now.ToString("yyyyMMdd") + ",";
			text += ",";
			text += "0,";
			text += "1,";
			// Convert.ToByte(false) gives 0, matching how the other writers print the delete flag.
			text = text + Convert.ToByte(false) + ",";
			StreamWriter streamWriter = new StreamWriter(stream, Encoding.GetEncoding((int)base.Device.EncodingCharacters));
			streamWriter.WriteLine(text);
			streamWriter.Flush();
		}
	}
}
