/*
 * Writes an ingredient record into the caller's buffer at i, advancing i by ref. The record holds
 * a BCD number, two length bytes filled in last, a little-endian label type, and font-tagged
 * strings separated by 13 and closed by 12.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
	internal sealed class YapDigiSMTCPEncodeIngredientTcpJob : YapDigiSMTCPAbstractEncodeJob
	{
		public YapDigiSMTCPEncodeIngredientTcpJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
		{
			YapDigiIngredientFile ingredientFile = supportedFile as YapDigiIngredientFile;
			int j = i;
			byte[] tmpBytes = EncodeHelper.IntToBCD(ingredientFile.IngredientNumber, 4);
			buffer[i++] = tmpBytes[0];
			buffer[i++] = tmpBytes[1];
			buffer[i++] = tmpBytes[2];
			buffer[i++] = tmpBytes[3];

			int totalLengthIndex = i;
			i += 2; // Total record length

			tmpBytes = EncodeHelper.IntToHexLittleEndian((int) GetLabelType(ingredientFile.IngredientLabelNumber), 2);
			buffer[i++] = tmpBytes[0];
			buffer[i++] = tmpBytes[1];
			// maxLength is a byte budget for the string section, reduced for every separator,
			// font, length and text byte written.
			int maxLength = 10196;
			int maxNames = ingredientFile.IngredientNames.Count;
			bool written = false;
			if (maxNames > 0)
			{
				for ( int k = 0; k < maxNames; k++)
				{
					YapDigiDeviceString deviceString = ingredientFile.IngredientNames[k];
					// Empty texts are skipped, but the budget check below still runs for them.
					if (deviceString.Text != string.Empty)
					{
						tmpBytes = EncodeHelper.StringToBytes(deviceString.Text, CharacterEncoding);
						int length = tmpBytes.Length;
						if (written)
						{
							buffer[i++] = 13;
							maxLength--;
						}

						buffer[i++] = (byte) GetFontSize(deviceString.FontSize);
						written = true;
						maxLength--;
						// A string is cut to 255 bytes, the most a length byte can hold, and to
						// one byte less than the remaining budget.
						if (length > 255)
						{
							length = 255;
						}

						if (length > maxLength)
						{
							length = maxLength - 1;
						}

						buffer[i++] = (byte) length;
						maxLength--;
						for( int t = 0; t < length; t++)
						{
							buffer[i++] = tmpBytes[t];
							maxLength--;
						}
					}

					// Once fewer than 4 budget bytes remain, any later names are dropped.
					if (maxLength < 4)
					{
						break;
					}
				}

				// The terminator is written whenever the list has items, even if every text was
				// empty. With no items, no terminator is written and the record is 8 bytes.
				buffer[i++] = 12;
			}

			tmpBytes = EncodeHelper.IntToHexBigEndian(i - j, 2);
			buffer[totalLengthIndex++] = tmpBytes[0];
			buffer[totalLengthIndex] = tmpBytes[1];
		}
	}
}
