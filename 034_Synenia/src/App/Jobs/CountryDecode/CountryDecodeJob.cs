using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;
namespace App.Jobs.SmtcpCountryDecode
{
	/// <summary>
	/// Reads a country record; the field order must mirror CountryEncodeJob byte for byte.
	/// </summary>
	internal sealed class CountryDecodeJob : YapDigiSMTCPAbstractDecodeJob
	{
		public CountryDecodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override YapDigiAbstractFile ProcessJob(byte[] receivedMessage)
		{
			YapDigiCountryFile yapDigiCountryFile = new YapDigiCountryFile();
			int num = 0;
			try
			{
				yapDigiCountryFile.CountryNumber = base.BCDToInt(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				// Length prefix, read only to move past it.
				int num2 = (int)receivedMessage[num++] << 8 | (int)receivedMessage[num++];
				string text = string.Empty;
				byte[] array = new byte[17];
				for (int i = 0; i < 17; i++)
				{
					array[i] = receivedMessage[num++];
				}
				text = base.BytesToString(array);
				// 17-byte name with trailing NULs trimmed.
				yapDigiCountryFile.CountryName.Text = text.TrimEnd(new char[1]);
				// One byte after the name is skipped, matching the gap the encoder leaves.
				num++;
				yapDigiCountryFile.CountryCoolClassNumber = base.BCDToInt(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				text = string.Empty;
				array = new byte[4];
				for (int i = 0; i < 4; i++)
				{
					array[i] = receivedMessage[num++];
				}
				text = base.BytesToString(array);
				// Four-byte code, NUL padding trimmed.
				yapDigiCountryFile.CountryCode = text.TrimEnd(new char[1]);
			}
			catch (Exception ex)
			{
				yapDigiCountryFile.IsCorrupted = true;
				// Flags the record with the offset reached instead of failing the whole batch.
				yapDigiCountryFile.CorruptedInfo = "i: " + num.ToString() + " - " + ex.ToString();
			}
			return yapDigiCountryFile;
		}
	}
}
