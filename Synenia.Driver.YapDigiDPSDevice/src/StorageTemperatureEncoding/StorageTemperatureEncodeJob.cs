/*
 * Writes a storage-temperature file as one comma-separated record: date stamp, header, temperature
 * number, delete flag, then four slots of font size and quoted text. Only the first four names are
 * written, and slots with no name become two empty fields, so every record has the same field
 * count.
 */
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace StorageTemperatureEncoding
{
	#region StorageTemperatureEncodeJob
	internal sealed class StorageTemperatureEncodeJob : YapDigiDPSAbstractEncodeJob
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public StorageTemperatureEncodeJob(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice device) : base(device)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
		{
			YapDigiStorageTemperatureFile temperatureFile = file as YapDigiStorageTemperatureFile;
			string line = string.Empty;
			
			//번호
			line += DateTime.Now.ToString("yyyyMMdd") + ",";
			//파일명
			line += "" + ",";
			//MTYPE
			line += "0" + ",";
			//NO
			line += temperatureFile.TemperatureNumber + ",";
			//DELETE
			line += Convert.ToByte(temperatureFile.FlagForDeleting) + ",";
			int remaining;
			int length;
			int nameCount = temperatureFile.TemperatureNames.Count();
			YapDigiDeviceString name;
			string text;
			for (int slot = 0; slot < 4; slot++)
			{
				if (slot < nameCount)
				{
					// Each name gets a fresh budget of 100 characters, counted after quotes are
					// doubled.
					remaining = 100;
					name = temperatureFile.TemperatureNames[slot];
					text = name.Text.Replace("\"", "\"\"");
					length = text.Length;
					if (length > remaining)
					{
						length = remaining;
						// An even split count means the cut prefix ends on the first quote of a
						// doubled pair, and shortening by one keeps the pair whole.
						if (text.Substring(0, length).Split('"').Length % 2 == 0) length--;
					}
					
					line += (int)GetFontSize(name.FontSize) + ",";
					line += "\"";
					for (int charIndex = 0; charIndex < length; charIndex++, remaining--)
					{
						line += text[charIndex];
					}
					
					line += "\",";
				}
				else
				{
					line += ",,";
				}
			}
			// The device's EncodingCharacters value sets the code page, and Flush moves the line
			// into stream.
			StreamWriter writer = new StreamWriter(stream, Encoding.GetEncoding((int)Device.EncodingCharacters));
			writer.WriteLine(line);
			writer.Flush();
		}
	}
	#endregion
}
