/*
 * Parses a scroll-sequence record from the start of a byte array: a 4-byte number decoded by
 * BCDToInt, a 2-byte big-endian length, then exactly three 5-byte scroll-text entries. An
 * exception while reading, such as running past the array's end, is caught, and the partly filled
 * file is returned marked corrupted.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace ScrollSequenceDecodeJobs
{
	sealed internal class ScrollSequenceDecodeJob : YapDigiSMTCPAbstractDecodeJob
	{
		public ScrollSequenceDecodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override YapDigiAbstractFile ProcessJob(byte[] bytes)
		{
			YapDigiScrollSequenceFile f = new YapDigiScrollSequenceFile();

			int index = 0;

			try
			{
				byte[] temp;

				temp = new byte[4];
				temp[0] = bytes[index++];
				temp[1] = bytes[index++];
				temp[2] = bytes[index++];
				temp[3] = bytes[index++];
				f.ScrollSequenceNumber = this.BCDToInt(temp);

				// This is big-endian; a record from the matching encoder holds 21 (4 + 2 + 3 × 5).
				int messageLength = (bytes[index++] << 8) + bytes[index++];

				for (int i = 0; i < 3; i++)
				{
					YapDigiScrollText t = new YapDigiScrollText();
					t.MessageGroup = bytes[index++];
					t.File = bytes[index++];
					t.Scroll = bytes[index++];
					t.Display = bytes[index++];
					t.Speed = bytes[index++];
					f.ScrollTexts.Add(t);
				}
			}
			catch (Exception ex)
			{
				f.IsCorrupted = true;
				// The offset reached shows how far parsing got before the failure.
				f.CorruptedInfo = "i: " + index.ToString() + " - " + ex.ToString();
			}

			return f;
		}
	}
}
