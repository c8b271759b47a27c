/*
 * Writes one allergen record at index into a caller-supplied buffer, using the fixed layout the
 * allergen decoder reads. The layout is a BCD number, a two-byte length slot, text slots of 100,
 * 100 and 50 bytes, little-endian font size and style, and a 100-byte HTML slot. Each text goes
 * through StringToBytes and is cut at its slot width; shorter text leaves the rest of the slot
 * untouched by advancing index without writing. The length slot is filled last with the big-endian
 * total, always 364, and index ends just past the record.
 */
namespace Synenia.AllergenEncoding
{
    using Synenia.Driver.YapDigiDevice;
    using Synenia.Driver.YapDigiFiles;
    using Synenia.Driver.YapDigiFiles.Enums;
    using Synenia.Driver.YapDigiSMTCPDevice.Enums;
    using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

    internal sealed class AllergenEncodeJob : YapDigiSMTCPAbstractEncodeJob
    {
        public AllergenEncodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile file, ref byte[] data, ref int index)
        {
            YapDigiAllergenFile allergen;
            int start;

            allergen = file as YapDigiAllergenFile;
            start = index;
            byte[] buffer = this.IntToBCD(allergen.AllergenNumber, 4);
            data[index++] = buffer[0];
            data[index++] = buffer[1];
            data[index++] = buffer[2];
            data[index++] = buffer[3];
            // Saved so the length can be written after the fixed-size body.
            int lengthIndex = index;
            index = index + 1;
            index = index + 1;
            string text = allergen.OriginalText;
            buffer = this.StringToBytes(text);
            int length = buffer.Length;
            for (int i = 0; i < 100; i++)
            {
                if (i < length)
                {
                    data[index++] = buffer[i];
                }
                else
                {
                    // Skipped bytes keep whatever the caller's buffer already held, so a zeroed
                    // buffer gives the NUL padding the decoder trims.
                    index = index + 1;
                }
            }

            text = allergen.ReplaceText;
            buffer = this.StringToBytes(text);
            length = buffer.Length;
            for (int i = 0; i < 100; i++)
            {
                if (i < length)
                {
                    data[index++] = buffer[i];
                }
                else
                {
                    index = index + 1;
                }
            }

            text = allergen.Font;
            buffer = this.StringToBytes(text);
            length = buffer.Length;
            for (int i = 0; i < 50; i++)
            {
                if (i < length)
                {
                    data[index++] = buffer[i];
                }
                else
                {
                    index = index + 1;
                }
            }

            buffer = this.IntToHexLittleEndian(allergen.FontSize, 4);
            data[index++] = buffer[0];
            data[index++] = buffer[1];
            data[index++] = buffer[2];
            data[index++] = buffer[3];
            YapDigiSMTCPFontStyleTypes deviceStyle;

            deviceStyle = YapDigiSMTCPFontStyleTypes.Underline;
            if ((allergen.FontStyle & 0) == 0)
            {
                deviceStyle = YapDigiSMTCPFontStyleTypes.Normal;
            }

            // Each YapFontStyleTypes flag that is set adds the matching device bit.
            if ((allergen.FontStyle & YapFontStyleTypes.Underline) == YapFontStyleTypes.Underline)
            {
                deviceStyle |= YapDigiSMTCPFontStyleTypes.Underline;
            }

            if ((allergen.FontStyle & YapFontStyleTypes.Bold) == YapFontStyleTypes.Bold)
            {
                deviceStyle |= YapDigiSMTCPFontStyleTypes.Bold;
            }

            if ((allergen.FontStyle & YapFontStyleTypes.Italic) == YapFontStyleTypes.Italic)
            {
                deviceStyle |= YapDigiSMTCPFontStyleTypes.Italic;
            }

            if ((allergen.FontStyle & YapFontStyleTypes.Invert) == YapFontStyleTypes.Invert)
            {
                deviceStyle |= YapDigiSMTCPFontStyleTypes.Invert;
            }

            buffer = this.IntToHexLittleEndian((int)deviceStyle, 4);
            data[index++] = buffer[0];
            data[index++] = buffer[1];
            data[index++] = buffer[2];
            data[index++] = buffer[3];
            // ReplaceText is wrapped in a span whose text-decoration is the lowercased name of
            // deviceStyle. The result is cut to 100 bytes below, so a long ReplaceText pushes the
            // closing span tag past the slot and it is lost.
            text = "<span style=\"background-color:white;color:black;text-decoration:" + deviceStyle.ToString().ToLower() + ";\">" + allergen.ReplaceText + "</span>";
            buffer = this.StringToBytes(text);
            length = buffer.Length;
            for (int i = 0; i < 100; i++)
            {
                if (i < length)
                {
                    data[index++] = buffer[i];
                }
                else
                {
                    index = index + 1;
                }
            }

            // For example, a start of 0 gives 364, which is written as 0x01 0x6C.
            buffer = this.IntToHexBigEndian(index - start, 2);
            data[lengthIndex++] = buffer[0];
            data[lengthIndex] = buffer[1];
        }
    }
}
