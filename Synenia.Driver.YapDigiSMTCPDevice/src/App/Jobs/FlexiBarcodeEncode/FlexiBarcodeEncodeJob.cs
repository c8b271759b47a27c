/*
 * Writes one flexi-barcode record at ioIndex in the 16-byte layout FlexiBarcodeDecodeJob reads,
 * reserving the length bytes after the number and patching them at the end. Every field after the
 * length takes exactly one byte, so nothing is padded or skipped, and ioIndex ends just past the
 * record.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;
namespace App.Jobs.FlexiBarcodeEncode
{
	internal sealed class FlexiBarcodeEncodeJob : YapDigiSMTCPAbstractEncodeJob
	{
		public FlexiBarcodeEncodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override void ProcessJob(YapDigiAbstractFile yapDigiFile, ref byte[] message, ref int ioIndex)
		{
			YapDigiFlexiBarcodeFile yapDigiFlexiBarcodeFile = yapDigiFile as YapDigiFlexiBarcodeFile;
			int recordStart = ioIndex;
			byte[] fieldBytes = base.IntToBCD(yapDigiFlexiBarcodeFile.BarcodeNumber, 4);
			message[ioIndex++] = fieldBytes[0];
			message[ioIndex++] = fieldBytes[1];
			message[ioIndex++] = fieldBytes[2];
			message[ioIndex++] = fieldBytes[3];
			int lengthIndex = ioIndex;
			ioIndex++;
			ioIndex++;
			message[ioIndex++] = (byte)yapDigiFlexiBarcodeFile.FlagType;
			// Only the first byte of a one-byte BCD result is written for each digit count.
			message[ioIndex++] = base.IntToBCD(yapDigiFlexiBarcodeFile.ItemCodeDigitNumber, 1)[0];
			message[ioIndex++] = base.IntToBCD(yapDigiFlexiBarcodeFile.ProgramData1DigitNumber, 1)[0];
			message[ioIndex++] = base.IntToBCD(yapDigiFlexiBarcodeFile.ProgramData2DigitNumber, 1)[0];
			message[ioIndex++] = base.IntToBCD(yapDigiFlexiBarcodeFile.FlexiBarcodeDigitNumber, 1)[0];
			// ORs in 128 so the high bit of this byte is always set; an enum value of 1 is sent as
			// 0x81.
			message[ioIndex++] = (byte)((ushort)yapDigiFlexiBarcodeFile.CheckDigit | 128);
			message[ioIndex++] = (byte)yapDigiFlexiBarcodeFile.ProgramData1;
			message[ioIndex++] = (byte)yapDigiFlexiBarcodeFile.ProgramData2;
			message[ioIndex++] = (byte)yapDigiFlexiBarcodeFile.ProgramData1Shift;
			message[ioIndex++] = (byte)yapDigiFlexiBarcodeFile.ProgramData2Shift;
			// 4 number bytes + 2 length bytes + 10 one-byte fields = 16.
			fieldBytes = base.IntToHexBigEndian(ioIndex - recordStart, 2);
			message[lengthIndex++] = fieldBytes[0];
			message[lengthIndex] = fieldBytes[1];
		}
	}
}
