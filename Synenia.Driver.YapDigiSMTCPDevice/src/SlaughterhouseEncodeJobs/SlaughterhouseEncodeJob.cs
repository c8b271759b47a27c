/*
 * Writes a slaughterhouse file into the caller's buffer as a fixed 46-byte record: a 4-byte
 * number, a 2-byte length slot, a 2-byte big-endian country value, a 33-byte name field and five
 * skipped bytes. The caller's index ends just past the record, and the length slot is filled in
 * last.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace SlaughterhouseEncodeJobs
{
	sealed internal class SlaughterhouseEncodeJob : YapDigiSMTCPAbstractEncodeJob
	{
		public SlaughterhouseEncodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override void ProcessJob(YapDigiAbstractFile file, ref byte[] bytes, ref int index)
		{
			YapDigiSlaughterhouseFile slaughterhouseFile = file as YapDigiSlaughterhouseFile;
			int startIndex = index;
			byte[] fieldBytes;

			fieldBytes = this.IntToBCD(slaughterhouseFile.SlaughterhouseNumber, 4);
			bytes[index++] = fieldBytes[0];
			bytes[index++] = fieldBytes[1];
			bytes[index++] = fieldBytes[2];
			bytes[index++] = fieldBytes[3];

			int messageLengthIndex = index;
			index++;
			index++;

			//Slaughterhouse country number
			fieldBytes = new byte[2];
			fieldBytes = this.IntToHexBigEndian(slaughterhouseFile.LinkedSlaughterhouseCountry, 2);
			bytes[index++] = fieldBytes[0];
			bytes[index++] = fieldBytes[1];

			//Slaughterhouse name
			string text = slaughterhouseFile.SlaughterhouseName.Text;
			fieldBytes = this.StringToBytes(text);
			int textLength = fieldBytes.Length;
			// Names over 33 bytes are cut; unused positions keep whatever the buffer held.
			for (int i = 0; i < 33; i++)
			{
				if (i < textLength)
				{
					bytes[index++] = fieldBytes[i];
				}
				else
				{
					index++;
				}
			}

			//Unknown
			index++;

			//Unknown
			index += 4;

			// This is always 4 + 2 + 2 + 33 + 5 = 46, since every field has a fixed width.
			fieldBytes = this.IntToHexBigEndian(index - startIndex, 2);
			bytes[messageLengthIndex++] = fieldBytes[0];
			bytes[messageLengthIndex] = fieldBytes[1];
		}
	}
}
