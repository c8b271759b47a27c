/*
 * Writes a special-message file into the caller's buffer: a 4-byte number, a 2-byte length slot, a
 * 2-byte little-endian label type, then the non-empty messages as font byte, length byte and text,
 * with 13 between entries. A 12 closes any non-empty list. An 823-byte budget caps the message
 * area, and the length slot is filled with the whole record's size.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace SpecialMessageEncodeJobs
{
	sealed internal class SpecialMessageEncodeJob : YapDigiSMTCPAbstractEncodeJob
	{
		public SpecialMessageEncodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override void ProcessJob(YapDigiAbstractFile file, ref byte[] bytes, ref int index)
		{
			YapDigiSpecialMessageFile specialMessageFile = file as YapDigiSpecialMessageFile;
			int startIndex = index;
			byte[] fieldBytes;

			fieldBytes = this.IntToBCD(specialMessageFile.SpecialMessageNumber, 4);
			bytes[index++] = fieldBytes[0];
			bytes[index++] = fieldBytes[1];
			bytes[index++] = fieldBytes[2];
			bytes[index++] = fieldBytes[3];

			int specialMessageLengthIndex = index;
			index++;
			index++;

			fieldBytes = this.IntToHexLittleEndian((int)this.GetLabelType(specialMessageFile.SpecialMessageLabelNumber), 2);
			bytes[index++] = fieldBytes[0];
			bytes[index++] = fieldBytes[1];

			int charCount = 823;

			int specialMessageCount = specialMessageFile.SpecialMessageNames.Count;
			if (specialMessageCount > 0)
			{
				for (int i = 0; i < specialMessageCount; i++)
				{
					YapDigiDeviceString message = specialMessageFile.SpecialMessageNames[i];
					// Empty texts write nothing. A separator is written only before a non-empty
					// entry that follows an entry already written.
					if (message.Text != string.Empty)
					{
						string text = message.Text;
						fieldBytes = this.StringToBytes(text);
						int textLength = fieldBytes.Length;

						// specialMessageLengthIndex + 4 is where the first entry starts, so this
						// test is false only until something has been written.
						if (index > specialMessageLengthIndex + 4)
						{
							bytes[index++] = 13;
							charCount--;
						}

						bytes[index++] = (byte)this.GetFontSize(message.FontSize);
						charCount--;

						// The length has to fit in one byte, so a 300-byte text is cut to 255.
						if (textLength > 255)
						{
							textLength = 255;
						}

						// With 100 bytes of budget left, a 150-byte text is clipped to 99; the
						// length byte and the text then use up the budget exactly.
						if (textLength > charCount)
						{
							textLength = charCount - 1;
						}
						bytes[index++] = (byte)textLength;
						charCount--;


						for (int j = 0; j < textLength; j++, charCount--)
						{
							bytes[index++] = fieldBytes[j];
						}
					}

					// Once fewer than 4 bytes are left, the remaining messages are dropped.
					if (charCount < 4)
					{
						break;
					}
				}

				bytes[index++] = 12;
			}

			// The count runs from startIndex, so the number, the slot itself and the label bytes
			// are included.
			fieldBytes = this.IntToHexBigEndian(index - startIndex, 2);
			bytes[specialMessageLengthIndex++] = fieldBytes[0];
			bytes[specialMessageLengthIndex] = fieldBytes[1];
		}
	}
}
