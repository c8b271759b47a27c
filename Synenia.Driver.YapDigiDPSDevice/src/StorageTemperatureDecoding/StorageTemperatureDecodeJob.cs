/*
 * Parses a storage-temperature record into a YapDigiStorageTemperatureFile: the temperature
 * number, then four slots of font size and text read from the sixth field on. Any failure, such as
 * a non-numeric font size or too few fields, returns the file marked corrupted with the position
 * and the exception.
 */
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace StorageTemperatureDecoding
{
	#region StorageTemperatureDecodeJob
	internal sealed class StorageTemperatureDecodeJob : YapDigiDPSAbstractDecodeJob
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public StorageTemperatureDecodeJob(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice device) : base(device)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override YapDigiAbstractFile ProcessJob(string data)
		{
			YapDigiStorageTemperatureFile temperatureFile = new YapDigiStorageTemperatureFile();
			int index = 0;
			List<string> values = Synenia.Driver.YapDigiDevice.Tools.YapCSVKontroler.Interpretuj(data, ',').ToList();
			try
			{
				index++;
				index++;
				index++;
				temperatureFile.TemperatureNumber = int.Parse(values[index++]);
				index++;
				// Slot pairs occupy fields 5 to 12. A pair with font size "0" or empty text is
				// skipped without adding a name, so the names keep their order but close up.
				for (int slot = 0; slot < 4; slot++)
				{
					if (values[index] != "0" && values[index + 1] != string.Empty)
					{
						YapDigiDeviceString name = new YapDigiDeviceString();
						name.FontSize = GetFontSize((YapDigiDPSFontSizeTypes)int.Parse(values[index++]));
						name.Text = values[index++];
						temperatureFile.TemperatureNames.Add(name);
					}
					else
					{
						index += 2;
					}
				}
			}
			catch (Exception ex)
			{
				temperatureFile.IsCorrupted = true;
				temperatureFile.CorruptedInfo = "i: " + index.ToString() + " - " + ex.ToString();
			}
			
			return temperatureFile;
		}
	}
	#endregion
}
