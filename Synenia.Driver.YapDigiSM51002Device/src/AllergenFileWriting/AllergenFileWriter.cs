/*
 * Encodes a YapDigiAllergenFile into the shared buffer at the caller's index, in the same layout
 * the reader parses, and moves index past the record. The two-byte length slot is reserved first
 * and filled in once the text size is known, so the length covers the whole record from its first
 * byte.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSM51002Device.Enums;

namespace AllergenFileWriting {
    internal sealed class AllergenFileWriter : PluEncodeJobs.AbstractFileWriter {
public AllergenFileWriter(YapDigiAbstractDevice device) : base(device) { }
public override void ProcessJob(YapDigiAbstractFile file, ref Byte[] buffer, ref Int32 index) {
			YapDigiAllergenFile allergenFile = file as YapDigiAllergenFile;
			Int32 start = index;

			Byte[] bytes = IntToBCD(allergenFile.AllergenNumber, 4);
			buffer[index++] = bytes[0];
			buffer[index++] = bytes[1];
			buffer[index++] = bytes[2];
			buffer[index++] = bytes[3];

			// Reserves four bytes: two for the length and two that are skipped, so their buffer
			// contents stay unchanged.
			Int32 lengthIndex = index; //Length
			index++;
			index++;
			index++;
			index++;

			// Font styles with no case below are written as Normal.
			YapDigiSM51002FontStyleTypes fontStyle = YapDigiSM51002FontStyleTypes.Normal;
			switch (allergenFile.FontStyle) {
				case YapFontStyleTypes.Normal: fontStyle = YapDigiSM51002FontStyleTypes.Normal; break;
				case YapFontStyleTypes.Underline: fontStyle = YapDigiSM51002FontStyleTypes.Underline; break;
				case YapFontStyleTypes.Bold: fontStyle = YapDigiSM51002FontStyleTypes.Bold; break;
				case YapFontStyleTypes.Invert: fontStyle = YapDigiSM51002FontStyleTypes.Invert; break;
				case YapFontStyleTypes.Frame: fontStyle = YapDigiSM51002FontStyleTypes.Frame; break;
			}
			buffer[index++] = (Byte)fontStyle;
			index++; //Ignored
			index++;

			String text = allergenFile.OriginalText;
			bytes = StringToBytes(text);
			Int32 textLength = bytes.Length;
			// At most 100 text bytes are copied, so a record is at most 111 bytes long.
			for (Int32 i = 0; i < 100 && i < textLength; i++)
				buffer[index++] = bytes[i];

			// For example, 9 text bytes give index minus start of 11 plus 9, which is 20, written
			// as 0x00 0x14.
			bytes = IntToHexBigEndian(index - start, 2);
			buffer[lengthIndex++] = bytes[0];
			buffer[lengthIndex] = bytes[1];

		}
    }
}
