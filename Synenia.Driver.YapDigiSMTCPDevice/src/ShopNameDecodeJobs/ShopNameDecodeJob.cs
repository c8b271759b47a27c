/*
 * Parses a shop-name record from the start of a byte array: a 4-byte number, a 2-byte big-endian
 * length, a 2-byte little-endian label type, then a run of name entries. Each entry is a font-size
 * byte, a length byte and that many text bytes. One more byte follows each entry: 12 ends the
 * list, and any other value lets the next entry be read. Read errors are caught, and the partial
 * file is returned marked corrupted.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using YapDigiSMTCPLabelTypes = Synenia.Driver.YapDigiSMFTPDevice.Enums.YapDigiSMFTPLabelTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace ShopNameDecodeJobs
{
	sealed internal class ShopNameDecodeJob : YapDigiSMTCPAbstractDecodeJob
	{
		public ShopNameDecodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override YapDigiAbstractFile ProcessJob(byte[] bytes)
		{
			YapDigiShopNameFile shopNameFile = new YapDigiShopNameFile();

			int index = 0;

			try
			{
				byte[] fieldBytes;

				fieldBytes = new byte[4];
				fieldBytes[0] = bytes[index++];
				fieldBytes[1] = bytes[index++];
				fieldBytes[2] = bytes[index++];
				fieldBytes[3] = bytes[index++];
				shopNameFile.ShopNumber = this.BCDToInt(fieldBytes);

				int messageLength = (bytes[index++] << 8) + bytes[index++];

				fieldBytes = new byte[2];
				fieldBytes[0] = bytes[index++];
				fieldBytes[1] = bytes[index++];
				shopNameFile.ShopLabelNumber = this.GetLabelType((YapDigiSMTCPLabelTypes)this.HexLittleEndianToInt(fieldBytes));

				// Reading stops near the stated length or at the 12 byte; with a length of 20, a
				// new entry starts only while index is below 19.
				while (index < messageLength - 1)
				{
					YapDigiDeviceString name = new YapDigiDeviceString();
					string text = string.Empty;

					name.FontSize = this.GetFontSize((YapDigiSMTCPFontSizeTypes)bytes[index++]);

					int stringLength = bytes[index++];
					fieldBytes = new byte[stringLength];
					for (int i = 0; i < stringLength; i++)
					{
						fieldBytes[i] = bytes[index++];
					}
					text = this.BytesToString(fieldBytes);

					name.Text = text;

					shopNameFile.Names.Add(name);

					if (bytes[index++] == 12)
					{
						break;
					}
				}
			}
			catch (Exception ex)
			{
				shopNameFile.IsCorrupted = true;
				shopNameFile.CorruptedInfo = "i: " + index.ToString() + " - " + ex.ToString();
			}

			return shopNameFile;
		}
	}
}
