/*
 * Writes one comma-separated line for a nutrition structure: the date as yyyyMMdd, an empty
 * column, a zero, the record number and the delete flag as 0 or 1. Then each StructureDetails
 * entry adds three columns, the entry followed by two zeros. For example, details [3, 7] append
 * "3,0,0,7,0,0,". The line is written in the device's code page, and the writer is flushed but not
 * closed.
 */
using Synenia.Driver.YapDigiDevice;
using System;
using Synenia.Driver.YapDigiFiles;
using System.Text;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Dps5600Labels;
using System.IO;

namespace NutritionStructureEncoding
{
	internal sealed class StructureRecordWriter : Dps5600EncodeJobBase
	{
		public StructureRecordWriter(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
		{
			YapDigiNutritionStructure yapDigiNutritionStructure = file as YapDigiNutritionStructure;
			string line = string.Empty;
			line += DateTime.Now.ToString("yyyyMMdd") + ",";
			line += ",";
			line += "0,";
			line = line + yapDigiNutritionStructure.RecordNumber + ",";
			line = line + Convert.ToByte(yapDigiNutritionStructure.FlagForDeleting) + ",";
			yapDigiNutritionStructure.StructureDetails.ForEach(delegate(int x)
			{
				line = line + x + ",";
				line += "0,";
				line += "0,";
			});
			StreamWriter streamWriter = new StreamWriter(stream, Encoding.GetEncoding((int)base.Device.EncodingCharacters));
			streamWriter.WriteLine(line);
			streamWriter.Flush();
		}
	}
}
