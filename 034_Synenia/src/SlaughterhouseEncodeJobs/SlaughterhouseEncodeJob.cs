using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace SlaughterhouseEncodeJobs
{
	/// <summary>
	/// Writes a slaughterhouse record with the same fixed 46-byte layout the decoder reads.
	/// </summary>
	sealed internal class SlaughterhouseEncodeJob : YapDigiSMTCPAbstractEncodeJob
	{
		public SlaughterhouseEncodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override void ProcessJob(YapDigiAbstractFile file, ref byte[] bytes, ref int index)
		{
			YapDigiSlaughterhouseFile f = file as YapDigiSlaughterhouseFile;
			int startIndex = index;
			byte[] temp;

			temp = this.IntToBCD(f.SlaughterhouseNumber, 4);
			bytes[index++] = temp[0];
			bytes[index++] = temp[1];
			bytes[index++] = temp[2];
			bytes[index++] = temp[3];

			int messageLengthIndex = index;
			index++;
			index++;

			//Slaughterhouse country number
			temp = new byte[2];
			temp = this.IntToHexBigEndian(f.LinkedSlaughterhouseCountry, 2);
			bytes[index++] = temp[0];
			bytes[index++] = temp[1];

			//Slaughterhouse name
			string text = f.SlaughterhouseName.Text;
			temp = this.StringToBytes(text);
			int textLength = temp.Length;
			// The name fills exactly 33 bytes. Longer names are cut off, and any shortfall is
			// skipped, not written.
			for (int i = 0; i < 33; i++)
			{
				if (i < textLength)
				{
					bytes[index++] = temp[i];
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

			// The length covers the whole record, always 46 here.
			temp = this.IntToHexBigEndian(index - startIndex, 2);
			bytes[messageLengthIndex++] = temp[0];
			bytes[messageLengthIndex] = temp[1];
		}
	}
}
