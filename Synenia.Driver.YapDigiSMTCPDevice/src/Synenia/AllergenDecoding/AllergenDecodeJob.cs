/*
 * Parses one allergen record from device bytes into a YapDigiAllergenFile using fixed-width
 * fields. The fields are a four-byte BCD number, a two-byte length, 100-byte original text,
 * 100-byte replacement text, a 50-byte font name, four-byte little-endian font size, four-byte
 * little-endian style bits and 100-byte HTML text, 364 bytes in all. Text fields have trailing NUL
 * characters trimmed, and device style bits are mapped to YapFontStyleTypes flags. An exception at
 * any read keeps the fields set so far and marks the file corrupted with the position.
 */
namespace Synenia.AllergenDecoding
{
    using System;
    using Synenia.Driver.YapDigiDevice;
    using Synenia.Driver.YapDigiFiles;
    using Synenia.Driver.YapDigiFiles.Enums;
    using Synenia.Driver.YapDigiSMTCPDevice.Enums;
    using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

    internal sealed class AllergenDecodeJob : YapDigiSMTCPAbstractDecodeJob
    {
        public AllergenDecodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(byte[] data)
        {
            YapDigiAllergenFile file;
            int index;

            file = new YapDigiAllergenFile();
            index = 0;
            try
            {
                int recordLength;
                byte[] buffer;
                string text;

                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                file.AllergenNumber = BCDToInt(buffer);
                // Read only to advance past the slot; the fixed field widths, not this value,
                // decide where each field starts.
                recordLength = (data[index++] << 8) + data[index++];
                text = string.Empty;
                buffer = new byte[100];
                // Each text field is a fixed 100-byte slot. A record must hold every slot in full,
                // or an index error ends the parse.
                for (int i = 0; i < 100; i++)
                {
                    buffer[i] = data[index++];
                }

                text = BytesToString(buffer);
                // new char[1] holds one NUL character, so this strips trailing zero bytes that pad
                // shorter text.
                file.OriginalText = text.TrimEnd(new char[1]);
                text = string.Empty;
                buffer = new byte[100];
                for (int i = 0; i < 100; i++)
                {
                    buffer[i] = data[index++];
                }

                text = BytesToString(buffer);
                file.ReplaceText = text.TrimEnd(new char[1]);
                text = string.Empty;
                buffer = new byte[50];
                for (int i = 0; i < 50; i++)
                {
                    buffer[i] = data[index++];
                }

                text = BytesToString(buffer);
                file.Font = text.TrimEnd(new char[1]);
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];
                file.FontSize = HexLittleEndianToInt(buffer);
                buffer = new byte[4];
                buffer[0] = data[index++];
                buffer[1] = data[index++];
                buffer[2] = data[index++];
                buffer[3] = data[index++];

                YapDigiSMTCPFontStyleTypes deviceStyle;
                YapFontStyleTypes fontStyle;

                deviceStyle = (YapDigiSMTCPFontStyleTypes)HexLittleEndianToInt(buffer);
                fontStyle = YapFontStyleTypes.Underline;
                if ((deviceStyle & YapDigiSMTCPFontStyleTypes.Normal) == 0)
                {
                    fontStyle = YapFontStyleTypes.Normal;
                }

                // Each device bit that is set adds its matching YapFontStyleTypes flag, so several
                // styles can combine.
                if ((deviceStyle & YapDigiSMTCPFontStyleTypes.Underline) == YapDigiSMTCPFontStyleTypes.Underline)
                {
                    fontStyle |= YapFontStyleTypes.Underline;
                }

                if ((deviceStyle & YapDigiSMTCPFontStyleTypes.Bold) == YapDigiSMTCPFontStyleTypes.Bold)
                {
                    fontStyle |= YapFontStyleTypes.Bold;
                }

                if ((deviceStyle & YapDigiSMTCPFontStyleTypes.Italic) == YapDigiSMTCPFontStyleTypes.Italic)
                {
                    fontStyle |= YapFontStyleTypes.Italic;
                }

                if ((deviceStyle & YapDigiSMTCPFontStyleTypes.Invert) == YapDigiSMTCPFontStyleTypes.Invert)
                {
                    fontStyle |= YapFontStyleTypes.Invert;
                }

                file.FontStyle = fontStyle;
                text = string.Empty;
                buffer = new byte[100];
                for (int i = 0; i < 100; i++)
                {
                    buffer[i] = data[index++];
                }

                text = BytesToString(buffer);
                // The HTML field is the last one; the encoder builds it from the style and the
                // replacement text.
                file.HTMLText = text.TrimEnd(new char[1]);
            }
            catch (Exception ex)
            {
                // The fields already set stay on the returned file, and index points one past the
                // byte whose read failed.
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + index.ToString() + " - " + ex.ToString();
            }

            return file;
        }
    }
}
