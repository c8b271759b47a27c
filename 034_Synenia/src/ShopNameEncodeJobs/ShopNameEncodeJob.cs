using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace ShopNameEncodeJobs
{
	/// <summary>
	/// Writes a shop name record whose name entries share a budget of 308 bytes.
	/// </summary>
	sealed internal class ShopNameEncodeJob : YapDigiSMTCPAbstractEncodeJob
	{
		public ShopNameEncodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override void ProcessJob(YapDigiAbstractFile file, ref byte[] bytes, ref int index)
		{
			YapDigiShopNameFile f = file as YapDigiShopNameFile;
			int startIndex = index;
			byte[] temp;

			temp = this.IntToBCD(f.ShopNumber, 4);
			bytes[index++] = temp[0];
			bytes[index++] = temp[1];
			bytes[index++] = temp[2];
			bytes[index++] = temp[3];

			int scrollingMessageLengthIndex = index;
			index++;
			index++;

			temp = this.IntToHexLittleEndian((int)this.GetLabelType(f.ShopLabelNumber), 2);
			bytes[index++] = temp[0];
			bytes[index++] = temp[1];

			// Separators, font bytes and length bytes all count against the 308-byte budget, not
			// just the text.
			int charCount = 308;

			int shopNameCount = f.Names.Count;
			if (shopNameCount > 0)
			{
				for (int i = 0; i < shopNameCount; i++)
				{
					YapDigiDeviceString ss = f.Names[i];
					// Empty texts are skipped. A separator is only written after an entry that was
					// written.
					if (ss.Text != string.Empty)
					{
						string text = ss.Text;
						temp = this.StringToBytes(text);
						int textLength = temp.Length;

						if (index > startIndex + 8)
						{
							bytes[index++] = 13;
							charCount--;
						}

						bytes[index++] = (byte)this.GetFontSize(ss.FontSize);
						charCount--;

						if (textLength > 255)
						{
							textLength = 255;
						}

						// Cuts the text so the budget is not overrun. It is also capped at 255,
						// because the length is a single byte.
						if (textLength > charCount)
						{
							textLength = charCount - 1;
						}
						bytes[index++] = (byte)textLength;
						charCount--;


						for (int j = 0; j < textLength; j++, charCount--)
						{
							bytes[index++] = temp[j];
						}
					}

					// Fewer than 4 bytes left cannot fit a separator, font, length and one
					// character.
					if (charCount < 4)
					{
						break;
					}
				}

				// The terminator is only written for a non-empty list. An empty list gives an
				// 8-byte record.
				bytes[index++] = 12;
			}

			temp = this.IntToHexBigEndian(index - startIndex, 2);
			bytes[scrollingMessageLengthIndex++] = temp[0];
			bytes[scrollingMessageLengthIndex] = temp[1];
		}
	}
}
