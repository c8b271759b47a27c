/*
 * Writes a scrolling-message file into the caller's buffer as a fixed record: a 4-byte number, a
 * 2-byte length slot, a text-length byte and a 101-byte text area. The shared index is advanced
 * past the record, and the length slot is filled in last.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace ScrollMessageEncodeJobs
{
	sealed internal class ScrollMessageEncodeJob : YapDigiSMTCPAbstractEncodeJob
	{
		public ScrollMessageEncodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override void ProcessJob(YapDigiAbstractFile file, ref byte[] bytes, ref int index)
		{
			YapDigiScrollingMessageFile f = file as YapDigiScrollingMessageFile;
			int startIndex = index;
			byte[] temp;

			temp = this.IntToBCD(f.ScrollMessageNumber, 4);
			bytes[index++] = temp[0];
			bytes[index++] = temp[1];
			bytes[index++] = temp[2];
			bytes[index++] = temp[3];

			int scrollingMessageLengthIndex = index;
			index++;
			index++;

			//Scrolling message
			temp = this.StringToBytes(f.ScrollMessageData);
			// Texts over 101 bytes are cut, so a 130-byte text gives 101.
			int scrollingMessageLength = temp.Length > 101 ? 101 : temp.Length;
			bytes[index++] = (byte)scrollingMessageLength;
			for (int i = 0; i < 101; i++)
			{
				if (i < scrollingMessageLength)
				{
					bytes[index++] = temp[i];
				}
				else
				{
					// Positions after the text are skipped, so they keep whatever the buffer
					// already held.
					index++;
				}
			}

			// The count runs from startIndex, so it always comes to 4 + 2 + 1 + 101 = 108.
			temp = this.IntToHexBigEndian(index - startIndex, 2);
			bytes[scrollingMessageLengthIndex++] = temp[0];
			bytes[scrollingMessageLengthIndex] = temp[1];
		}
	}
}
