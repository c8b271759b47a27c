/*
 * Writes a FlexiBarcode record into the caller's buffer at i. It advances i by ref past the 16
 * bytes written, so the caller can append the next record.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
	internal sealed class YapDigiSMTCPEncodeFlexiBarcodeTcpJob : YapDigiSMTCPAbstractEncodeJob
	{
		public YapDigiSMTCPEncodeFlexiBarcodeTcpJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
		{
			// supportedFile must be a YapDigiFlexiBarcodeFile; any other type makes the as cast
			// yield null, and the first property access then throws.
			YapDigiFlexiBarcodeFile flexiBarcodeFile = supportedFile as YapDigiFlexiBarcodeFile;
			int j = i;
			byte[] tmpBytes = EncodeHelper.IntToBCD(flexiBarcodeFile.BarcodeNumber, 4);
			buffer[i++] = tmpBytes[0];
			buffer[i++] = tmpBytes[1];
			buffer[i++] = tmpBytes[2];
			buffer[i++] = tmpBytes[3];

			// The size and zero slots are skipped for now. They later receive the two bytes of
			// IntToHexBigEndian(i - j, 2), where i - j is 16.
			int barcodeSizeIndex = i;
			i++;	// Barcode size
			i++;	// Always zero
			buffer[i++] = (byte) flexiBarcodeFile.FlagType;
			buffer[i++] = EncodeHelper.IntToBCD(flexiBarcodeFile.ItemCodeDigitNumber, 1)[0];
			buffer[i++] = EncodeHelper.IntToBCD(flexiBarcodeFile.ProgramData1DigitNumber, 1)[0];
			buffer[i++] = EncodeHelper.IntToBCD(flexiBarcodeFile.ProgramData2DigitNumber, 1)[0];
			buffer[i++] = EncodeHelper.IntToBCD(flexiBarcodeFile.FlexiBarcodeDigitNumber, 1)[0];
			// The check digit byte is written with its high bit set.
			buffer[i++] = (byte) ((int) flexiBarcodeFile.CheckDigit | 0x80);
			buffer[i++] = (byte) flexiBarcodeFile.ProgramData1;
			buffer[i++] = (byte) flexiBarcodeFile.ProgramData2;
			buffer[i++] = (byte) flexiBarcodeFile.ProgramData1Shift;
			buffer[i++] = (byte) flexiBarcodeFile.ProgramData2Shift;
			tmpBytes = EncodeHelper.IntToHexBigEndian(i - j, 2);
			buffer[barcodeSizeIndex++] = tmpBytes[0];
			buffer[barcodeSizeIndex] = tmpBytes[1];
		}
	}
}
