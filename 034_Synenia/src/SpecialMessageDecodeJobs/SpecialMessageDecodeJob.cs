using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using YapDigiSMTCPLabelTypes = Synenia.Driver.YapDigiSMFTPDevice.Enums.YapDigiSMFTPLabelTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace SpecialMessageDecodeJobs
{
	/// <summary>
	/// Same layout as the shop name record: label type, then entries that each end in a separator.
	/// </summary>
	sealed internal class SpecialMessageDecodeJob : YapDigiSMTCPAbstractDecodeJob
	{
		public SpecialMessageDecodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override YapDigiAbstractFile ProcessJob(byte[] bytes)
		{
			YapDigiSpecialMessageFile f = new YapDigiSpecialMessageFile();

			int index = 0;

			try
			{
				byte[] temp;

				temp = new byte[4];
				temp[0] = bytes[index++];
				temp[1] = bytes[index++];
				temp[2] = bytes[index++];
				temp[3] = bytes[index++];
				f.SpecialMessageNumber = this.BCDToInt(temp);

				int messageLength = (bytes[index++] << 8) + bytes[index++];

				temp = new byte[2];
				temp[0] = bytes[index++];
				temp[1] = bytes[index++];
				// The label type is little-endian, while the record length is big-endian.
				f.SpecialMessageLabelNumber = this.GetLabelType((YapDigiSMTCPLabelTypes)this.HexLittleEndianToInt(temp));

				// The final byte is the terminator, so the loop stops one byte before
				// messageLength.
				while (index < messageLength - 1)
				{
					YapDigiDeviceString d = new YapDigiDeviceString();
					string text = string.Empty;

					d.FontSize = this.GetFontSize((YapDigiSMTCPFontSizeTypes)bytes[index++]);

					int stringLength = bytes[index++];
					temp = new byte[stringLength];
					for (int i = 0; i < stringLength; i++)
					{
						temp[i] = bytes[index++];
					}
					text = this.BytesToString(temp);

					d.Text = text;

					f.SpecialMessageNames.Add(d);

					// A byte of 12 ends the entry list, and any other value means another entry
					// follows.
					if (bytes[index++] == 12)
					{
						break;
					}
				}
			}
			catch (Exception ex)
			{
				// A truncated or damaged record is returned marked as corrupted instead of
				// throwing.
				f.IsCorrupted = true;
				f.CorruptedInfo = "i: " + index.ToString() + " - " + ex.ToString();
			}

			return f;
		}
	}
}
