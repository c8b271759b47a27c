/*
 * Parses a special-message record from the start of a byte array: a 4-byte number, a 2-byte
 * big-endian length, a 2-byte little-endian label type, then message entries made of a font byte,
 * a length byte and the text. After each entry one byte follows: 12 ends the list, and any other
 * value lets the next entry be read. Any read error is caught, and the partial file comes back
 * marked corrupted, with the offset reached in CorruptedInfo.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using YapDigiSMTCPLabelTypes = Synenia.Driver.YapDigiSMFTPDevice.Enums.YapDigiSMFTPLabelTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace SpecialMessageDecodeJobs
{
	sealed internal class SpecialMessageDecodeJob : YapDigiSMTCPAbstractDecodeJob
	{
		public SpecialMessageDecodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override YapDigiAbstractFile ProcessJob(byte[] bytes)
		{
			YapDigiSpecialMessageFile specialMessageFile = new YapDigiSpecialMessageFile();

			int index = 0;

			try
			{
				byte[] fieldBytes;

				fieldBytes = new byte[4];
				fieldBytes[0] = bytes[index++];
				fieldBytes[1] = bytes[index++];
				fieldBytes[2] = bytes[index++];
				fieldBytes[3] = bytes[index++];
				specialMessageFile.SpecialMessageNumber = this.BCDToInt(fieldBytes);

				int messageLength = (bytes[index++] << 8) + bytes[index++];

				fieldBytes = new byte[2];
				fieldBytes[0] = bytes[index++];
				fieldBytes[1] = bytes[index++];
				specialMessageFile.SpecialMessageLabelNumber = this.GetLabelType((YapDigiSMTCPLabelTypes)this.HexLittleEndianToInt(fieldBytes));

				// The encoder counts the length from the record's first byte, as index does here,
				// so the two can be compared directly. With a length of 30, a new entry starts
				// only while index is below 29.
				while (index < messageLength - 1)
				{
					YapDigiDeviceString message = new YapDigiDeviceString();
					string text = string.Empty;

					message.FontSize = this.GetFontSize((YapDigiSMTCPFontSizeTypes)bytes[index++]);

					int stringLength = bytes[index++];
					fieldBytes = new byte[stringLength];
					for (int i = 0; i < stringLength; i++)
					{
						fieldBytes[i] = bytes[index++];
					}
					text = this.BytesToString(fieldBytes);

					message.Text = text;

					specialMessageFile.SpecialMessageNames.Add(message);

					if (bytes[index++] == 12)
					{
						break;
					}
				}
			}
			catch (Exception ex)
			{
				specialMessageFile.IsCorrupted = true;
				specialMessageFile.CorruptedInfo = "i: " + index.ToString() + " - " + ex.ToString();
			}

			return specialMessageFile;
		}
	}
}
