/*
 * Writes a production-place file as one comma-separated record. It holds the date stamp, header,
 * place number, delete flag, the first name's font size, and one quoted field with every name
 * joined by spaces. All names share a budget of 93 escaped characters, so once it runs out later
 * names are cut short or dropped.
 */
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

namespace ProductionPlaceEncoding
{
	#region ProductionPlaceEncodeJob
	internal sealed class ProductionPlaceEncodeJob : YapDigiDPSAbstractEncodeJob
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ProductionPlaceEncodeJob(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice device) : base(device)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
		{
			YapDigiProductionPlaceFile placeFile = file as YapDigiProductionPlaceFile;
			int remaining = 93;
			int length;
			string line = string.Empty;
			
			//번호
			line += DateTime.Now.ToString("yyyyMMdd") + ",";
			//파일명
			line += "" + ",";
			//MTYPE
			line += "0" + ",";
			//NO
			line += placeFile.PlaceNumber + ",";
			//DELETE
			line += Convert.ToByte(placeFile.FlagForDeleting) + ",";
			//FONTSIZE
			line += (int)GetFontSize(placeFile.PlaceNames[0].FontSize) + ",";
			string text;
			for (int nameIndex = 0; nameIndex < placeFile.PlaceNames.Count; nameIndex++)
			{
				if (nameIndex == 0)
				{
					// Only the first name opens the quoted field. Each later name costs one space
					// from the budget.
					line += "\"";
				}
				else
				{
					line += " ";
					remaining--;
				}
				
				text = placeFile.PlaceNames[nameIndex].Text;
				text = text.Replace("\"", "\"\"");
				length = text.Length;
				if (length > remaining)
				{
					length = remaining;
					// An even split count means the cut prefix ends on the first quote of a
					// doubled pair, and dropping one character keeps the pair whole. With ab"" and
					// 3 characters left, ab" splits into 2 parts, so only ab is kept.
					if (length > 0 && text.Substring(0, length).Split('"').Length % 2 == 0)
					{
						length--;
					}
				}
				
				for (int charIndex = 0; charIndex < length; charIndex++, remaining--)
				{
					line += text[charIndex];
				}
			}
			
			line += "\",";
			line += ",";
			StreamWriter writer = new StreamWriter(stream, Encoding.GetEncoding((int)Device.EncodingCharacters));
			writer.WriteLine(line);
			writer.Flush();
		}
	}
	#endregion
}
