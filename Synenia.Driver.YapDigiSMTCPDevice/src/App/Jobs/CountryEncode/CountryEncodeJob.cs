/*
 * Writes one country record at ioIndex in the layout CountryDecodeJob reads, reserving two length
 * bytes after the number and filling them once the record is complete. Name and code are copied up
 * to 17 and 4 bytes; bytes not filled are left unwritten and keep the buffer's prior contents.
 * ioIndex ends just past the record.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;
namespace App.Jobs.CountryEncode
{
	internal sealed class CountryEncodeJob : YapDigiSMTCPAbstractEncodeJob
	{
		public CountryEncodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override void ProcessJob(YapDigiAbstractFile yapDigiFile, ref byte[] message, ref int ioIndex)
		{
			// A file of another type gives null here, and the name read below throws.
			YapDigiCountryFile yapDigiCountryFile = yapDigiFile as YapDigiCountryFile;
			int recordStart = ioIndex;
			byte[] fieldBytes = base.IntToBCD(yapDigiCountryFile.CountryNumber, 4);
			message[ioIndex++] = fieldBytes[0];
			message[ioIndex++] = fieldBytes[1];
			message[ioIndex++] = fieldBytes[2];
			message[ioIndex++] = fieldBytes[3];
			int lengthIndex = ioIndex;
			ioIndex++;
			ioIndex++;
			string text = yapDigiCountryFile.CountryName.Text;
			byte[] textBytes = base.StringToBytes(text);
			int textLength = textBytes.Length;
			for (int i = 0; i < 17; i++)
			{
				if (i < textLength)
				{
					message[ioIndex++] = textBytes[i];
				}
				else
				{
					ioIndex++;
				}
			}
			// Gap byte after the name, advanced over unwritten; the decoder skips it as well.
			ioIndex++;
			fieldBytes = base.IntToBCD(yapDigiCountryFile.CountryCoolClassNumber, 4);
			message[ioIndex++] = fieldBytes[0];
			message[ioIndex++] = fieldBytes[1];
			message[ioIndex++] = fieldBytes[2];
			message[ioIndex++] = fieldBytes[3];
			text = yapDigiCountryFile.CountryCode;
			textBytes = base.StringToBytes(text);
			textLength = textBytes.Length;
			for (int i = 0; i < 4; i++)
			{
				if (i < textLength)
				{
					message[ioIndex++] = textBytes[i];
				}
				else
				{
					ioIndex++;
				}
			}
			// Length includes the number and length bytes: 4+2+17+1+4+4 = 32.
			fieldBytes = base.IntToHexBigEndian(ioIndex - recordStart, 2);
			message[lengthIndex++] = fieldBytes[0];
			message[lengthIndex] = fieldBytes[1];
		}
	}
}
