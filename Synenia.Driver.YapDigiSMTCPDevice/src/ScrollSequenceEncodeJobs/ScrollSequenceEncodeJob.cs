/*
 * Writes a scroll-sequence file into the caller's buffer: a 4-byte number, a 2-byte length slot
 * and three 5-byte scroll-text entries. The length slot is filled in once the record's end is
 * known, and the caller's index ends just past the record.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace ScrollSequenceEncodeJobs
{
	sealed internal class ScrollSequenceEncodeJob : YapDigiSMTCPAbstractEncodeJob
	{
		public ScrollSequenceEncodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override void ProcessJob(YapDigiAbstractFile file, ref byte[] bytes, ref int index)
		{
			YapDigiScrollSequenceFile f = file as YapDigiScrollSequenceFile;
			int startIndex = index;
			byte[] temp;

			temp = this.IntToBCD(f.ScrollSequenceNumber, 4);
			bytes[index++] = temp[0];
			bytes[index++] = temp[1];
			bytes[index++] = temp[2];
			bytes[index++] = temp[3];

			int scrollSequenceLengthIndex = index;
			index++;
			index++;

			// Pads the list to three with default entries; this adds to the caller's own file
			// object. With one entry, two are added.
			int scrollSequenceFiles = 3 - f.ScrollTexts.Count;
			if (scrollSequenceFiles > 0)
			{
				for (int i = 0; i < scrollSequenceFiles; i++)
				{
					f.ScrollTexts.Add(new YapDigiScrollText());
				}
			}

			//Scroll text
			for (int i = 0; i < 3; i++)
			{
				bytes[index++] = (byte)f.ScrollTexts[i].MessageGroup;
				bytes[index++] = (byte)f.ScrollTexts[i].File;
				bytes[index++] = (byte)f.ScrollTexts[i].Scroll;
				bytes[index++] = (byte)f.ScrollTexts[i].Display;
				bytes[index++] = (byte)f.ScrollTexts[i].Speed;
			}

			// This is always 4 + 2 + 15 = 21.
			temp = this.IntToHexBigEndian(index - startIndex, 2);
			bytes[scrollSequenceLengthIndex++] = temp[0];
			bytes[scrollSequenceLengthIndex] = temp[1];
		}
	}
}
