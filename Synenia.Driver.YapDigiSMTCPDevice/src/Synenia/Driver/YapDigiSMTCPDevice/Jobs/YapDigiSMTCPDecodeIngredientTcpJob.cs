/*
 * Decodes an ingredient record into a YapDigiIngredientFile. The record holds a BCD number, a
 * two-byte big-endian length, a little-endian label type, and a list of font-tagged strings ended
 * by byte 12. Failures flag the object as corrupted.
 */
using System;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using YapDigiSMTCPLabelTypes = Synenia.Driver.YapDigiSMFTPDevice.Enums.YapDigiSMFTPLabelTypes;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
	internal sealed class YapDigiSMTCPDecodeIngredientTcpJob : YapDigiSMTCPAbstractDecodeJob
	{
		public YapDigiSMTCPDecodeIngredientTcpJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override YapDigiAbstractFile ProcessJob(byte[] bytes)
		{
			YapDigiIngredientFile ingredientFile = new YapDigiIngredientFile();
			
			int i = 0;
			try
			{
				byte[] tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				ingredientFile.IngredientNumber = EncodeHelper.BCDToInt(tmpBytes);

				// totalLength counts from the start of the record, so comparing it with i assumes
				// bytes begins with this record.
				int totalLength = (bytes[i++] << 8) + bytes[i++];

				tmpBytes = new byte[2];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				ingredientFile.IngredientLabelNumber = GetLabelType((YapDigiSMTCPLabelTypes) EncodeHelper.HexLittleEndianToInt(tmpBytes));
				// Each entry is a font byte, a length byte and the text, followed by a separator
				// that the while condition reads; any separator other than 12 continues the list.
				// An empty list encodes as 8 bytes, so i = 8 already reaches totalLength - 1 = 7
				// and the loop stops at once.
				do
				{
					if (i >= totalLength - 1)
					{
						break;
					}

					YapDigiDeviceString tmpString = new YapDigiDeviceString();
					string ingredientString = string.Empty;

					tmpString.FontSize = GetFontSize((YapDigiSMTCPFontSizeTypes) bytes[i++]);
					byte length = bytes[i++];
					tmpBytes = new byte[length];
					for (int j = 0; j < length; j++)
					{
						tmpBytes[j] = bytes[i++];
					}

					ingredientString = EncodeHelper.BytesToString(tmpBytes, CharacterEncoding);
					tmpString.Text = ingredientString;

					ingredientFile.IngredientNames.Add(tmpString);
				}
				while (bytes[i++] != 12);
			}
			catch (Exception ex)
			{
				ingredientFile.IsCorrupted = true;
				ingredientFile.CorruptedInfo = "i: " + i + " - " + ex;
			}

			return ingredientFile;
		}
	}
}
