/*
 * Decodes a 16-byte FlexiBarcode record, read from offset 0, into a YapDigiFlexiBarcodeFile. On
 * any read or conversion failure it returns the partly filled object flagged as corrupted.
 */
using System;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
	internal sealed class YapDigiSMTCPDecodeFlexiBarcodeTcpJob : YapDigiSMTCPAbstractDecodeJob
	{
		public YapDigiSMTCPDecodeFlexiBarcodeTcpJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override YapDigiAbstractFile ProcessJob(byte[] bytes)
		{
			int i = 0;
			YapDigiFlexiBarcodeFile flexiBarcodeFile = new YapDigiFlexiBarcodeFile();
			
			try
			{
				byte[] tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				flexiBarcodeFile.BarcodeNumber = EncodeHelper.BCDToInt(tmpBytes);
				// Both bytes are read only to advance i. The encoder in this set fills these two
				// positions with the record length.
				_ = bytes[i++];	// Barcode size
				_ = bytes[i++]; // Always zero
				// Enum fields are cast from the raw byte without a range check, so an unknown byte
				// still yields an unnamed enum value.
				flexiBarcodeFile.FlagType = (YapFlexiBarcodeFlagTypes) bytes[i++];
				// Each digit count is a single BCD byte.
				flexiBarcodeFile.ItemCodeDigitNumber = EncodeHelper.BCDToInt(new[] { bytes[i++] });
				flexiBarcodeFile.ProgramData1DigitNumber = EncodeHelper.BCDToInt(new[] { bytes[i++] });
				flexiBarcodeFile.ProgramData2DigitNumber = EncodeHelper.BCDToInt(new[] { bytes[i++] });
				flexiBarcodeFile.FlexiBarcodeDigitNumber = EncodeHelper.BCDToInt(new[] { bytes[i++] });
				flexiBarcodeFile.CheckDigit = (YapFlexiBarcodeCheckDigitTypes) bytes[i++];
				flexiBarcodeFile.ProgramData1 = (YapFlexiBarcodeProgramDataTypes) bytes[i++];
				flexiBarcodeFile.ProgramData2 = (YapFlexiBarcodeProgramDataTypes) bytes[i++];
				flexiBarcodeFile.ProgramData1Shift = (YapFlexiBarcodeProgramDataShiftTypes) bytes[i++];
				flexiBarcodeFile.ProgramData2Shift = (YapFlexiBarcodeProgramDataShiftTypes) bytes[i++];
			}
			catch (Exception ex)
			{
				// CorruptedInfo records i, which already points one past the index whose read
				// failed.
				flexiBarcodeFile.IsCorrupted = true;
				flexiBarcodeFile.CorruptedInfo = "i: " + i + " - " + ex;
			}

			return flexiBarcodeFile;
		}
	}
}
