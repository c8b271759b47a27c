/*
 * Decodes one allergen record from the SM TCP byte format into a YapDigiAllergenFile, reading
 * fixed-width fields in the order the allergen encode job writes them. The fields are a 4-byte BCD
 * number, 2 size bytes, 100 bytes of original text, 100 bytes of replacement text, a 50-byte font
 * name, 4 font-size bytes, 4 style bytes and 100 bytes of HTML text, 364 bytes in all. Text fields
 * are decoded with the device's character encoding. A short array makes an index throw, which
 * turns into a corrupted file carrying the offset reached.
 */
using System;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    internal sealed class YapDigiSMTCPDecodeAllergenTcpJob : YapDigiSMTCPAbstractDecodeJob
    {
        public YapDigiSMTCPDecodeAllergenTcpJob(YapDigiAbstractDevice device) : base(device) { }

        public override YapDigiAbstractFile ProcessJob(Byte[] bytes)
        {
            YapDigiAllergenFile file = new YapDigiAllergenFile();
            Int32 i = 0;

            try
            {
                Byte[] tmp = new Byte[4];
                tmp[0] = bytes[i++];
                tmp[1] = bytes[i++];
                tmp[2] = bytes[i++];
                tmp[3] = bytes[i++];

                file.AllergenNumber = tmp.BCDToInt();

                // Skips the 2-byte record size, which this decoder does not use because every
                // field has a fixed width.
                i += 1;
                i += 1;

                String text = String.Empty;
                tmp = new Byte[100];

                for (Int32 j = 0; j < 100; j++)
                {
                    tmp[j] = bytes[i++];
                }

                text = tmp.BytesToString(this.CharacterEncoding);

                // Only trailing NUL characters are removed, so the padding after a shorter text
                // disappears while NULs inside the text are kept.
                file.OriginalText = text.TrimEnd(new Char[] { (Char)0 });

                text = String.Empty;
                tmp = new Byte[100];

                for (Int32 j = 0; j < 100; j++)
                {
                    tmp[j] = bytes[i++];
                }

                text = tmp.BytesToString(this.CharacterEncoding);

                file.ReplaceText = text.TrimEnd(new Char[] { (Char)0 });

                text = String.Empty;
                tmp = new Byte[50];

                for (Int32 j = 0; j < 50; j++)
                {
                    tmp[j] = bytes[i++];
                }

                text = tmp.BytesToString(this.CharacterEncoding);

                file.Font = text.TrimEnd(new Char[] { (Char)0 });

                // These four bytes are the font size. They go into the first slots of the 50-byte
                // array left over from the font name before conversion.
                tmp[0] = bytes[i++];
                tmp[1] = bytes[i++];
                tmp[2] = bytes[i++];
                tmp[3] = bytes[i++];

                file.FontSize = tmp.HexLittleEndianToInt();

                tmp = new Byte[4];
                tmp[0] = bytes[i++];
                tmp[1] = bytes[i++];
                tmp[2] = bytes[i++];
                tmp[3] = bytes[i++];

                // Style is a bit set: 1 bold, 2 italic, 4 underline, 8 invert. For example, 5
                // gives Bold and Underline, and bits above 8 are ignored.
                var fs = tmp.HexLittleEndianToInt();
                var fontStyle = YapFontStyleTypes.Normal;
                if ((fs & 4) == 4)
                {
                    fontStyle |= YapFontStyleTypes.Underline;
                }
                if ((fs & 1) == 1)
                {
                    fontStyle |= YapFontStyleTypes.Bold;
                }
                if ((fs & 2) == 2)
                {
                    fontStyle |= YapFontStyleTypes.Italic;
                }
                if ((fs & 8) == 8)
                {
                    fontStyle |= YapFontStyleTypes.Invert;
                }

                file.FontStyle = fontStyle;

                text = String.Empty;
                tmp = new Byte[100];

                for (Int32 j = 0; j < 100; j++)
                {
                    tmp[j] = bytes[i++];
                }

                text = tmp.BytesToString(this.CharacterEncoding);

                file.HTMLText = text.TrimEnd(new Char[] { (Char)0 });
            }
            catch (Exception ex)
            {
                // Marking the file corrupted instead of rethrowing lets the caller keep the fields
                // decoded before the failure.
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i + " - " + ex;
            }

            return file;
        }
    }
}
