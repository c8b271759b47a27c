/*
 * Decodes one allergen record from device bytes into a YapDigiAllergenFile: a four-byte BCD
 * number, a two-byte record length, a font style code, and then text up to that length. Any read
 * past the end of the data, or a length too small for the header, is caught and returned as a file
 * flagged corrupted instead of thrown.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSM51002Device.Enums;

namespace AllergenFileReading {
    internal sealed class AllergenFileReader : PluJobBases.AbstractFileParser {
public AllergenFileReader(YapDigiAbstractDevice device) : base(device) { }
public override YapDigiAbstractFile ProcessJob(Byte[] data) {
			YapDigiAllergenFile file = new YapDigiAllergenFile();
			Int32 index = 0;

			try {
				Byte[] buffer = new Byte[4];
				buffer[0] = data[index++];
				buffer[1] = data[index++];
				buffer[2] = data[index++];
				buffer[3] = data[index++];

				file.AllergenNumber = BCDToInt(buffer);
				// The high byte comes first, and the length counts from the record's first byte,
				// as the writer stores it.
				Int32 packetLength = (data[index++] << 8) + data[index++]; //Packet length
				index++;
				index++; //Ignored
				YapFontStyleTypes fontStyle;
				// Unknown device codes fall back to Underline, not Normal.
				switch ((YapDigiSM51002FontStyleTypes)data[index++]) {
					case YapDigiSM51002FontStyleTypes.Normal: fontStyle = YapFontStyleTypes.Normal; break;
					case YapDigiSM51002FontStyleTypes.Underline: fontStyle = YapFontStyleTypes.Underline; break;
					case YapDigiSM51002FontStyleTypes.Bold: fontStyle = YapFontStyleTypes.Bold; break;
					case YapDigiSM51002FontStyleTypes.Invert: fontStyle = YapFontStyleTypes.Invert; break;
					case YapDigiSM51002FontStyleTypes.Frame: fontStyle = YapFontStyleTypes.Frame; break;
					default: fontStyle = YapFontStyleTypes.Underline; break;
				}
				file.FontStyle = fontStyle;
				index++;
				index++;

				String text = String.Empty;
				// The text starts at offset 11, so a packet length of 20 leaves 9 text bytes. A
				// length under 11 gives a negative array size, which ends up in the catch.
				Int32 textLength = packetLength - index;
				buffer = new Byte[textLength];
				for (Int32 i = 0; i < textLength; i++)
					buffer[i] = data[index++];
				text = BytesToString(buffer);
				file.OriginalText = text;
			} catch (Exception e) {
				file.IsCorrupted = true;
				// Keeps the offset that was reached, so the failing field can be found.
				file.CorruptedInfo = "i: " + index.ToString() + " - " + e.ToString();
			}

			return file;

		}
    }
}
