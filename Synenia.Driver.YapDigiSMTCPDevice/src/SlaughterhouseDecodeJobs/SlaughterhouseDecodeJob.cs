/*
 * Parses a slaughterhouse record from the start of a byte array: a 4-byte number, a 2-byte length,
 * a 2-byte big-endian country value and a fixed 33-byte name, then steps over five more bytes. A
 * read past the array's end is caught, and the partial file is returned marked corrupted with the
 * offset reached.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace SlaughterhouseDecodeJobs
{
	sealed internal class SlaughterhouseDecodeJob : YapDigiSMTCPAbstractDecodeJob
	{
		public SlaughterhouseDecodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override YapDigiAbstractFile ProcessJob(byte[] bytes)
		{
			YapDigiSlaughterhouseFile slaughterhouseFile = new YapDigiSlaughterhouseFile();

			int index = 0;

			try
			{
				byte[] fieldBytes;

				fieldBytes = new byte[4];
				fieldBytes[0] = bytes[index++];
				fieldBytes[1] = bytes[index++];
				fieldBytes[2] = bytes[index++];
				fieldBytes[3] = bytes[index++];
				slaughterhouseFile.SlaughterhouseNumber = this.BCDToInt(fieldBytes);

				// The layout is fixed width, so the fields after this are read without checking
				// this length.
				int messageLength = (bytes[index++] << 8) + bytes[index++];
								
				//Linked slaughterhouse
				fieldBytes = new byte[2];
				fieldBytes[0] = bytes[index++];
				fieldBytes[1] = bytes[index++];
				slaughterhouseFile.LinkedSlaughterhouseCountry = this.HexBigEndianToInt(fieldBytes);

				string text = string.Empty;
				fieldBytes = new byte[33];
				for (int i = 0; i < 33; i++)
				{
					fieldBytes[i] = bytes[index++];
				}
				text = this.BytesToString(fieldBytes);
				// Trailing '\0' characters from the unused name positions are removed.
				slaughterhouseFile.SlaughterhouseName.Text = text.TrimEnd('\0');

				//Unknown
				index++;

				//Unknown
				index += 4;
			}
			catch (Exception ex)
			{
				// The offset in the message shows which field the read failed in.
				slaughterhouseFile.IsCorrupted = true;
				slaughterhouseFile.CorruptedInfo = "i: " + index.ToString() + " - " + ex.ToString();
			}

			return slaughterhouseFile;
		}
	}
}
