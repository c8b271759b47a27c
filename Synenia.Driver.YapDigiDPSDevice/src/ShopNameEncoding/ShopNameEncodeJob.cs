/*
 * Writes a shop-name file as one comma-separated record: date stamp, header, shop number and
 * delete flag, then exactly 18 slots of font size and quoted text. Names beyond the eighteenth are
 * not written, and each missing slot becomes two empty fields.
 */
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text;

namespace ShopNameEncoding
{
	#region ShopNameEncodeJob
	internal sealed class ShopNameEncodeJob : YapDigiDPSAbstractEncodeJob
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ShopNameEncodeJob(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice device) : base(device)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
		{
			YapDigiShopNameFile shopFile = file as YapDigiShopNameFile;
			string line = string.Empty;
			
			//번호
			line += DateTime.Now.ToString("yyyyMMdd") + ",";
			//파일명
			line += "" + ",";
			//MTYPE
			line += "0" + ",";
			//NO
			line += shopFile.ShopNumber + ",";
			//DELETE
			line += Convert.ToByte(shopFile.FlagForDeleting) + ",";
			int remaining;
			int length;
			int nameCount = shopFile.Names.Count;
			YapDigiDeviceString name;
			string text;
			for (int slot = 0; slot < 18; slot++)
			{
				if (slot < nameCount)
				{
					// Each name has its own budget of 100 escaped characters.
					remaining = 100;
					name = shopFile.Names[slot];
					text = name.Text.Replace("\"", "\"\"");
					length = text.Length;
					if (length > remaining)
					{
						length = remaining;
						// An even split count means the cut ends on the first quote of a doubled
						// pair, so one more character is dropped to keep the pair whole.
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
					// An empty slot still emits two empty fields. The decoder reads that empty
					// font size and text as a skipped slot.
					line += ",,";
				}
			}
			StreamWriter writer = new StreamWriter(stream, Encoding.GetEncoding((int)Device.EncodingCharacters));
			writer.WriteLine(line);
			writer.Flush();
		}
	}
	#endregion
}
