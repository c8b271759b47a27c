/*
 * Parses one country record: a BCD country number, a two-byte length, a 17-byte NUL-padded name,
 * one skipped byte, a BCD cool class number and a 4-byte code. Fields are read in order with one
 * running offset, and any exception marks the file corrupted with the offset reached and returns
 * the partly filled file.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;
namespace App.Jobs.SmtcpCountryDecode
{
	internal sealed class CountryDecodeJob : YapDigiSMTCPAbstractDecodeJob
	{
		public CountryDecodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override YapDigiAbstractFile ProcessJob(byte[] receivedMessage)
		{
			YapDigiCountryFile yapDigiCountryFile = new YapDigiCountryFile();
			int offset = 0;
			try
			{
				yapDigiCountryFile.CountryNumber = base.BCDToInt(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				// Total record size, 32 for this layout (4+2+17+1+4+4), read high byte first; the
				// fields below are taken from fixed positions.
				int recordLength = (int)receivedMessage[offset++] << 8 | (int)receivedMessage[offset++];
				string text = string.Empty;
				byte[] fieldBytes = new byte[17];
				for (int i = 0; i < 17; i++)
				{
					fieldBytes[i] = receivedMessage[offset++];
				}
				text = base.BytesToString(fieldBytes);
				// Only trailing '\0' characters are trimmed.
				yapDigiCountryFile.CountryName.Text = text.TrimEnd(new char[1]);
				// Skips the gap byte the encoder leaves after the name, so the cool class number
				// is read from offset 23.
				offset++;
				yapDigiCountryFile.CountryCoolClassNumber = base.BCDToInt(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				text = string.Empty;
				fieldBytes = new byte[4];
				for (int i = 0; i < 4; i++)
				{
					fieldBytes[i] = receivedMessage[offset++];
				}
				text = base.BytesToString(fieldBytes);
				yapDigiCountryFile.CountryCode = text.TrimEnd(new char[1]);
			}
			catch (Exception ex)
			{
				yapDigiCountryFile.IsCorrupted = true;
				yapDigiCountryFile.CorruptedInfo = "i: " + offset.ToString() + " - " + ex.ToString();
			}
			return yapDigiCountryFile;
		}
	}
}
