/*
 * Writes a shop-name file into the caller's buffer: a 4-byte number, a 2-byte length slot, a
 * 2-byte little-endian label type, then the non-empty names as font byte, length byte and text,
 * separated by 13. A 12 closes any non-empty list, a 308-byte budget caps the name area, and the
 * length slot gets the full record size.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace ShopNameEncodeJobs
{
	sealed internal class ShopNameEncodeJob : YapDigiSMTCPAbstractEncodeJob
	{
		public ShopNameEncodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override void ProcessJob(YapDigiAbstractFile file, ref byte[] bytes, ref int index)
		{
			YapDigiShopNameFile shopNameFile = file as YapDigiShopNameFile;
			int startIndex = index;
			byte[] fieldBytes;

			fieldBytes = this.IntToBCD(shopNameFile.ShopNumber, 4);
			bytes[index++] = fieldBytes[0];
			bytes[index++] = fieldBytes[1];
			bytes[index++] = fieldBytes[2];
			bytes[index++] = fieldBytes[3];

			int shopNameLengthIndex = index;
			index++;
			index++;

			fieldBytes = this.IntToHexLittleEndian((int)this.GetLabelType(shopNameFile.ShopLabelNumber), 2);
			bytes[index++] = fieldBytes[0];
			bytes[index++] = fieldBytes[1];

			// Each separator, font, length or text byte takes one from this budget.
			int charCount = 308;

			int shopNameCount = shopNameFile.Names.Count;
			if (shopNameCount > 0)
			{
				for (int i = 0; i < shopNameCount; i++)
				{
					YapDigiDeviceString name = shopNameFile.Names[i];
					// Empty texts are skipped. A separator is only written after an entry that was
					// written.
					if (name.Text != string.Empty)
					{
						string text = name.Text;
						fieldBytes = this.StringToBytes(text);
						int textLength = fieldBytes.Length;

						// startIndex + 8 is where the first name begins, so no 13 comes before the
						// first entry written.
						if (index > startIndex + 8)
						{
							bytes[index++] = 13;
							charCount--;
						}

						bytes[index++] = (byte)this.GetFontSize(name.FontSize);
						charCount--;

						if (textLength > 255)
						{
							textLength = 255;
						}

						// The text is clipped to the remaining budget minus one: with 200 left, a
						// 250-byte text gives 199, which the length byte and the text then use up
						// exactly.
						if (textLength > charCount)
						{
							textLength = charCount - 1;
						}
						bytes[index++] = (byte)textLength;
						charCount--;


						for (int j = 0; j < textLength; j++, charCount--)
						{
							bytes[index++] = fieldBytes[j];
						}
					}

					// Stops once fewer than 4 bytes remain, which is less than a separator, a font
					// byte, a length byte and one character need.
					if (charCount < 4)
					{
						break;
					}
				}

				bytes[index++] = 12;
			}

			fieldBytes = this.IntToHexBigEndian(index - startIndex, 2);
			bytes[shopNameLengthIndex++] = fieldBytes[0];
			bytes[shopNameLengthIndex] = fieldBytes[1];
		}
	}
}
