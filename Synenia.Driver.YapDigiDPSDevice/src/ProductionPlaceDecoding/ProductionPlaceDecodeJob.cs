/*
 * Parses one comma-separated production-place record into a YapDigiProductionPlaceFile that holds
 * the place number and a single name with its font size. A parse error marks the returned file as
 * corrupted instead of throwing.
 */
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ProductionPlaceDecoding
{
	#region ProductionPlaceDecodeJob
	internal sealed class ProductionPlaceDecodeJob : YapDigiDPSAbstractDecodeJob
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProductionPlaceDecodeJob(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice device) : base(device)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override YapDigiAbstractFile ProcessJob(string data)
		{
			YapDigiProductionPlaceFile placeFile = new YapDigiProductionPlaceFile();
			int index = 0;
			List<string> values = Synenia.Driver.YapDigiDevice.Tools.YapCSVKontroler.Interpretuj(data, ',').ToList();
			try
			{
				// Skips the date stamp, the empty file name and the MTYPE field, which the encoder
				// writes first.
				index++;
				index++;
				index++;
				placeFile.PlaceNumber = int.Parse(values[index++]);
				// Skips the delete flag, which is not read back.
				index++;
				placeFile.PlaceNames.Add(new YapDigiDeviceString());
				placeFile.PlaceNames[0].FontSize = GetFontSize((YapDigiDPSFontSizeTypes)int.Parse(values[index++]));
				placeFile.PlaceNames[0].Text = values[index++];
				index++;
			}
			catch (Exception ex)
			{
				// index has already moved past the failing field, so a bad number in field 3 is
				// reported as i: 4.
				placeFile.IsCorrupted = true;
				placeFile.CorruptedInfo = "i: " + index.ToString() + " - " + ex.ToString();
			}
			
			return placeFile;
		}
	}
	#endregion
}
