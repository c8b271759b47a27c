using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;
namespace SmtcpCuttingHallDecoding
{
	/// <summary>
	/// Reads a cutting hall record; offsets must match CuttingHallEncodeJob.
	/// </summary>
	internal sealed class CuttingHallDecodeJob : YapDigiSMTCPAbstractDecodeJob
	{
		public CuttingHallDecodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override YapDigiAbstractFile ProcessJob(byte[] receivedMessage)
		{
			YapDigiCuttingHallFile yapDigiCuttingHallFile = new YapDigiCuttingHallFile();
			int num = 0;
			try
			{
				yapDigiCuttingHallFile.CuttingHallNumber = base.BCDToInt(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				// Length prefix, skipped rather than validated.
				int num2 = (int)receivedMessage[num++] << 8 | (int)receivedMessage[num++];
				// Two-byte big-endian binary value, not BCD like the hall number.
				yapDigiCuttingHallFile.LinkedCuttingHallCountry = base.HexBigEndianToInt(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++]
				});
				string text = string.Empty;
				byte[] array = new byte[33];
				for (int i = 0; i < 33; i++)
				{
					array[i] = receivedMessage[num++];
				}
				text = base.BytesToString(array);
				yapDigiCuttingHallFile.CuttingHallName.Text = text.TrimEnd(new char[1]);
				// Skips one gap byte and four trailing bytes so num ends at the record length the
				// encoder writes.
				num++;
				num += 4;
			}
			catch (Exception ex)
			{
				// Short input is caught and the record is flagged with the failing offset.
				yapDigiCuttingHallFile.IsCorrupted = true;
				yapDigiCuttingHallFile.CorruptedInfo = "i: " + num.ToString() + " - " + ex.ToString();
			}
			return yapDigiCuttingHallFile;
		}
	}
}
