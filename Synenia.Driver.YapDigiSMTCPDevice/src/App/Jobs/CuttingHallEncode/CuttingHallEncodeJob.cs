/*
 * Writes one cutting hall record at ioIndex: a BCD number, two reserved length bytes, a two-byte
 * big-endian linked country, a 33-byte name, then five bytes that are only advanced over. The
 * length is patched in at the end, and ioIndex is left just past the record.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;
namespace App.Jobs.CuttingHallEncode
{
	internal sealed class CuttingHallEncodeJob : YapDigiSMTCPAbstractEncodeJob
	{
		public CuttingHallEncodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override void ProcessJob(YapDigiAbstractFile yapDigiFile, ref byte[] message, ref int ioIndex)
		{
			YapDigiCuttingHallFile yapDigiCuttingHallFile = yapDigiFile as YapDigiCuttingHallFile;
			int recordStart = ioIndex;
			byte[] fieldBytes = base.IntToBCD(yapDigiCuttingHallFile.CuttingHallNumber, 4);
			message[ioIndex++] = fieldBytes[0];
			message[ioIndex++] = fieldBytes[1];
			message[ioIndex++] = fieldBytes[2];
			message[ioIndex++] = fieldBytes[3];
			int lengthIndex = ioIndex;
			ioIndex++;
			ioIndex++;
			fieldBytes = new byte[2];
			// Written with IntToHexBigEndian rather than BCD, matching HexBigEndianToInt in the
			// decoder.
			fieldBytes = base.IntToHexBigEndian(yapDigiCuttingHallFile.LinkedCuttingHallCountry, 2);
			message[ioIndex++] = fieldBytes[0];
			message[ioIndex++] = fieldBytes[1];
			string text = yapDigiCuttingHallFile.CuttingHallName.Text;
			byte[] textBytes = base.StringToBytes(text);
			int textLength = textBytes.Length;
			for (int i = 0; i < 33; i++)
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
			// One gap byte plus four more bytes are skipped without writing, matching the five
			// bytes the decoder steps over.
			ioIndex++;
			ioIndex += 4;
			// 4+2+2+33+1+4 = 46 bytes, counted from the start of the number.
			fieldBytes = base.IntToHexBigEndian(ioIndex - recordStart, 2);
			message[lengthIndex++] = fieldBytes[0];
			message[lengthIndex] = fieldBytes[1];
		}
	}
}
