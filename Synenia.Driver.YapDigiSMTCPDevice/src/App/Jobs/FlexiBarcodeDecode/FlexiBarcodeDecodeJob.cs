/*
 * Parses a flexi-barcode record: a BCD barcode number, a two-byte length, then ten single-byte
 * fields. The flag, check digit, program data and shift bytes are cast straight to their enums,
 * and the four digit counts are one BCD byte each. Reading stops at offset 16, so any later bytes
 * are ignored; a shorter buffer marks the file corrupted with the offset reached and returns what
 * was read so far.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;
namespace App.Jobs.FlexiBarcodeDecode
{

	internal sealed class FlexiBarcodeDecodeJob : YapDigiSMTCPAbstractDecodeJob
	{
		public FlexiBarcodeDecodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override YapDigiAbstractFile ProcessJob(byte[] receivedMessage)
		{
			int offset = 0;
			YapDigiFlexiBarcodeFile yapDigiFlexiBarcodeFile = new YapDigiFlexiBarcodeFile();
			try
			{
				yapDigiFlexiBarcodeFile.BarcodeNumber = base.BCDToInt(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				// Length read high byte first; the fields after it are at fixed positions, offsets
				// 6 through 15.
				int recordLength = (int)receivedMessage[offset++] << 8 | (int)receivedMessage[offset++];
				yapDigiFlexiBarcodeFile.FlagType = (Synenia.Driver.YapDigiFiles.Enums.YapFlexiBarcodeFlagTypes)((ushort)receivedMessage[offset++]);
				// Each digit count is a single byte passed to BCDToInt, in the same order the
				// encoder writes them.
				yapDigiFlexiBarcodeFile.ItemCodeDigitNumber = base.BCDToInt(new byte[]
				{
					receivedMessage[offset++]
				});
				yapDigiFlexiBarcodeFile.ProgramData1DigitNumber = base.BCDToInt(new byte[]
				{
					receivedMessage[offset++]
				});
				yapDigiFlexiBarcodeFile.ProgramData2DigitNumber = base.BCDToInt(new byte[]
				{
					receivedMessage[offset++]
				});
				yapDigiFlexiBarcodeFile.FlexiBarcodeDigitNumber = base.BCDToInt(new byte[]
				{
					receivedMessage[offset++]
				});
				// The byte is cast unchanged, including its high bit.
				yapDigiFlexiBarcodeFile.CheckDigit = (Synenia.Driver.YapDigiFiles.Enums.YapFlexiBarcodeCheckDigitTypes)((ushort)receivedMessage[offset++]);
	yapDigiFlexiBarcodeFile.ProgramData1 = (Synenia.Driver.YapDigiFiles.Enums.YapFlexiBarcodeProgramDataTypes)((ushort)receivedMessage[offset++]);
				yapDigiFlexiBarcodeFile.ProgramData2 = (Synenia.Driver.YapDigiFiles.Enums.YapFlexiBarcodeProgramDataTypes)((ushort)receivedMessage[offset++]);
				// The two shift bytes close the record at offsets 14 and 15.
				yapDigiFlexiBarcodeFile.ProgramData1Shift = (Synenia.Driver.YapDigiFiles.Enums.YapFlexiBarcodeProgramDataShiftTypes)((ushort)receivedMessage[offset++]);
				yapDigiFlexiBarcodeFile.ProgramData2Shift = (Synenia.Driver.YapDigiFiles.Enums.YapFlexiBarcodeProgramDataShiftTypes)((ushort)receivedMessage[offset++]);
			}
			catch (Exception ex)
			{
				yapDigiFlexiBarcodeFile.IsCorrupted = true;
				yapDigiFlexiBarcodeFile.CorruptedInfo = "i: " + offset.ToString() + " - " + ex.ToString();
			}
			return yapDigiFlexiBarcodeFile;
		}
	}
}
