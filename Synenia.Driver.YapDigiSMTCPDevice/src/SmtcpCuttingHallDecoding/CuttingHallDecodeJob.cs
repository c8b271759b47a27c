/*
 * Parses one cutting hall record: a BCD number, a two-byte length, a two-byte big-endian linked
 * country and a 33-byte NUL-padded name. Fields are read in order with one running offset, and any
 * exception marks the file corrupted with that offset and returns the partly filled file.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;
namespace SmtcpCuttingHallDecoding
{
	internal sealed class CuttingHallDecodeJob : YapDigiSMTCPAbstractDecodeJob
	{
		public CuttingHallDecodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override YapDigiAbstractFile ProcessJob(byte[] receivedMessage)
		{
			YapDigiCuttingHallFile yapDigiCuttingHallFile = new YapDigiCuttingHallFile();
			int offset = 0;
			try
			{
				yapDigiCuttingHallFile.CuttingHallNumber = base.BCDToInt(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				// Read high byte first; CuttingHallEncodeJob writes 46 here, but the fields are
				// read at fixed positions regardless.
				int recordLength = (int)receivedMessage[offset++] << 8 | (int)receivedMessage[offset++];
				// Read with HexBigEndianToInt rather than BCDToInt, matching IntToHexBigEndian in
				// the encoder.
				yapDigiCuttingHallFile.LinkedCuttingHallCountry = base.HexBigEndianToInt(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				string text = string.Empty;
				byte[] fieldBytes = new byte[33];
				for (int i = 0; i < 33; i++)
				{
					fieldBytes[i] = receivedMessage[offset++];
				}
				text = base.BytesToString(fieldBytes);
				// Only trailing '\0' characters are removed, so a name shorter than 33 bytes comes
				// back without its padding if those bytes were zero.
				yapDigiCuttingHallFile.CuttingHallName.Text = text.TrimEnd(new char[1]);
				// Skips one gap byte and four trailing bytes so offset ends at the record length the
				// encoder writes.
				offset++;
				offset += 4;
			}
			catch (Exception ex)
			{
				yapDigiCuttingHallFile.IsCorrupted = true;
				// offset is one past the index that failed, since offset++ runs before each array
				// access.
				yapDigiCuttingHallFile.CorruptedInfo = "i: " + offset.ToString() + " - " + ex.ToString();
			}
			return yapDigiCuttingHallFile;
		}
	}
}
