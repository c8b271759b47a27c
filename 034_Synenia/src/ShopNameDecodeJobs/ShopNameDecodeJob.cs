using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using YapDigiSMTCPLabelTypes = Synenia.Driver.YapDigiSMFTPDevice.Enums.YapDigiSMFTPLabelTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace ShopNameDecodeJobs
{
	/// <summary>
	/// Reads a shop name record: number, length, label type, then font, length and text entries
	/// separated by one byte each.
	/// </summary>
	sealed internal class ShopNameDecodeJob : YapDigiSMTCPAbstractDecodeJob
	{
		public ShopNameDecodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override YapDigiAbstractFile ProcessJob(byte[] bytes)
		{
			YapDigiShopNameFile f = new YapDigiShopNameFile();

			int index = 0;

			try
			{
				byte[] temp;

				temp = new byte[4];
				temp[0] = bytes[index++];
				temp[1] = bytes[index++];
				temp[2] = bytes[index++];
				temp[3] = bytes[index++];
				f.ShopNumber = this.BCDToInt(temp);

				int messageLength = (bytes[index++] << 8) + bytes[index++];

				temp = new byte[2];
				temp[0] = bytes[index++];
				temp[1] = bytes[index++];
				// The label type is little-endian, unlike the big-endian record length before it.
				f.ShopLabelNumber = this.GetLabelType((YapDigiSMTCPLabelTypes)this.HexLittleEndianToInt(temp));

				// Stops one byte before the end, because the last byte of the record is the
				// terminator.
				while (index < messageLength - 1)
				{
					YapDigiDeviceString d = new YapDigiDeviceString();
					string text = string.Empty;

					d.FontSize = this.GetFontSize((YapDigiSMTCPFontSizeTypes)bytes[index++]);

					// Each entry is one font byte, one length byte, the text bytes, then a
					// separator byte.
					int stringLength = bytes[index++];
					temp = new byte[stringLength];
					for (int i = 0; i < stringLength; i++)
					{
						temp[i] = bytes[index++];
					}
					text = this.BytesToString(temp);

					d.Text = text;

					f.Names.Add(d);

					// A separator of 12 ends the list, and any other value means another entry
					// follows.
					if (bytes[index++] == 12)
					{
						break;
					}
				}
			}
			catch (Exception ex)
			{
				f.IsCorrupted = true;
				f.CorruptedInfo = "i: " + index.ToString() + " - " + ex.ToString();
			}

			return f;
		}
	}
}
