using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace SlaughterhouseDecodeJobs
{
	/// <summary>
	/// Reads a slaughterhouse record of 46 bytes: 4 + 2 + 2 + 33 + 1 + 4.
	/// </summary>
	sealed internal class SlaughterhouseDecodeJob : YapDigiSMTCPAbstractDecodeJob
	{
		public SlaughterhouseDecodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override YapDigiAbstractFile ProcessJob(byte[] bytes)
		{
			YapDigiSlaughterhouseFile f = new YapDigiSlaughterhouseFile();

			int index = 0;

			try
			{
				byte[] temp;

				temp = new byte[4];
				temp[0] = bytes[index++];
				temp[1] = bytes[index++];
				temp[2] = bytes[index++];
				temp[3] = bytes[index++];
				f.SlaughterhouseNumber = this.BCDToInt(temp);

				int messageLength = (bytes[index++] << 8) + bytes[index++];
								
				//Linked slaughterhouse
				temp = new byte[2];
				temp[0] = bytes[index++];
				temp[1] = bytes[index++];
				// The country is big-endian, unlike the little-endian label fields of other
				// records.
				f.LinkedSlaughterhouseCountry = this.HexBigEndianToInt(temp);

				string text = string.Empty;
				// The name is a fixed 33-byte field. Trailing null padding is removed below.
				temp = new byte[33];
				for (int i = 0; i < 33; i++)
				{
					temp[i] = bytes[index++];
				}
				text = this.BytesToString(temp);
				f.SlaughterhouseName.Text = text.TrimEnd('\0');

				//Unknown
				index++;

				//Unknown
				index += 4;
			}
			catch (Exception ex)
			{
				// An overrun marks the record as corrupted. Fields already read keep their values.
				f.IsCorrupted = true;
				f.CorruptedInfo = "i: " + index.ToString() + " - " + ex.ToString();
			}

			return f;
		}
	}
}
