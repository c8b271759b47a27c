/*
 * Parses a shop-name record into a YapDigiShopNameFile: the shop number, then 18 slots of font
 * size and text starting at the sixth field. Any error, including a record too short to hold all
 * 18 slots, marks the file as corrupted.
 */
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace ShopNameDecoding
{
	#region ShopNameDecodeJob
	internal sealed class ShopNameDecodeJob : YapDigiDPSAbstractDecodeJob
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ShopNameDecodeJob(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice device) : base(device)
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override YapDigiAbstractFile ProcessJob(string data)
		{
			YapDigiShopNameFile shopFile = new YapDigiShopNameFile();
			int index = 0;
			List<string> values = Synenia.Driver.YapDigiDevice.Tools.YapCSVKontroler.Interpretuj(data, ',').ToList();
			try
			{
				index++;
				index++;
				index++;
				shopFile.ShopNumber = int.Parse(values[index++]);
				index++;
				for (int slot = 0; slot < 18; slot++)
				{
					// A slot counts only if its font size is not "0" and its text is not empty.
					// Skipped slots add nothing, so a name in slot 5 after four empty slots
					// becomes Names[0].
					if (values[index] != "0" && values[index + 1] != string.Empty)
					{
						YapDigiDeviceString name = new YapDigiDeviceString();
						name.FontSize = GetFontSize((YapDigiDPSFontSizeTypes)int.Parse(values[index++]));
						name.Text = values[index++];
						shopFile.Names.Add(name);
					}
					else
					{
						index += 2;
					}
				}
			}
			catch (Exception ex)
			{
				shopFile.IsCorrupted = true;
				shopFile.CorruptedInfo = "i: " + index.ToString() + " - " + ex.ToString();
			}
			
			return shopFile;
		}
	}
	#endregion
}
