/*
 * Writes one allergen record into a caller-supplied buffer at offset i and advances i, in the
 * fixed layout the allergen decode job reads. Each text field has a fixed width. Longer text is
 * cut at the field width, and shorter text is followed by skipped bytes, so the padding is
 * whatever the buffer already held (zero in a freshly allocated array). Because every field is
 * fixed, the record length patched into the reserved size slot is always the same.
 */
using System;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    internal sealed class YapDigiSMTCPEncodeAllergenTcpJob : YapDigiSMTCPAbstractEncodeJob
    {
        public YapDigiSMTCPEncodeAllergenTcpJob(YapDigiAbstractDevice device) : base(device) { }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref Byte[] buffer, ref Int32 i)
        {
            var file = supportedFile as YapDigiAllergenFile;
            var tmpI = i;
            var j = file.AllergenNumber.IntToBCD(4);
            buffer[i++] = j[0];
            buffer[i++] = j[1];
            buffer[i++] = j[2];
            buffer[i++] = j[3];

            // Reserves two bytes for the record size, which is written at the end once i is final.
            var sizeI = i;

            i += 1;
            i += 1;

            j = file.OriginalText.StringToBytes(this.CharacterEncoding);

            var numBytes = j.Length;

            // Copies up to 100 bytes of the encoded text. Positions past the text are skipped, not
            // cleared.
            for (Int32 k = 0; k < 100; k++)
            {
                if (k < numBytes)
                {
                    buffer[i++] = j[k];
                }
                else
                {
                    i += 1;
                }
            }

            j = file.ReplaceText.StringToBytes(this.CharacterEncoding);

            numBytes = j.Length;

            for (Int32 k = 0; k < 100; k++)
            {
                if (k < numBytes)
                {
                    buffer[i++] = j[k];
                }
                else
                {
                    i += 1;
                }
            }

            j = file.Font.StringToBytes(this.CharacterEncoding);

            numBytes = j.Length;

            for (Int32 k = 0; k < 50; k++)
            {
                if (k < numBytes)
                {
                    buffer[i++] = j[k];
                }
                else
                {
                    i += 1;
                }
            }

            // Font size as a 4-byte little-endian integer.
            j = file.FontSize.IntToHexLittleEndian(4);
            buffer[i++] = j[0];
            buffer[i++] = j[1];
            buffer[i++] = j[2];
            buffer[i++] = j[3];

            // Translates the generic style flags into the device's style enum one flag at a time.
            // The result feeds the HTML text-decoration below.
            var fs = YapDigiSMTCPFontStyleTypes.Normal;

            if ((file.FontStyle & YapFontStyleTypes.Underline) == YapFontStyleTypes.Underline)
            {
                fs |= YapDigiSMTCPFontStyleTypes.Underline;
            }
            if ((file.FontStyle & YapFontStyleTypes.Bold) == YapFontStyleTypes.Bold)
            {
                fs |= YapDigiSMTCPFontStyleTypes.Bold;
            }
            if ((file.FontStyle & YapFontStyleTypes.Italic) == YapFontStyleTypes.Italic)
            {
                fs |= YapDigiSMTCPFontStyleTypes.Italic;
            }
            if ((file.FontStyle & YapFontStyleTypes.Invert) == YapFontStyleTypes.Invert)
            {
                fs |= YapDigiSMTCPFontStyleTypes.Invert;
            }

            // The four style bytes hold the integer value of file.FontStyle itself rather than the
            // translated fs.
            j = ((Int32)file.FontStyle).IntToHexLittleEndian(4);
            buffer[i++] = j[0];
            buffer[i++] = j[1];
            buffer[i++] = j[2];
            buffer[i++] = j[3];

            // The HTML field wraps the replacement text in a span whose text-decoration is the
            // name of fs in lower case, so Underline gives "text-decoration:underline;". Like the
            // other text fields it is cut at 100 bytes, and the fixed prefix already takes a large
            // share of them.
            j = ("<span style=\"background-color:white;color:black;text-decoration:" + fs.ToString().ToLower() + ";\">" + file.ReplaceText + "</span>").StringToBytes(this.CharacterEncoding);

            numBytes = j.Length;

            for (Int32 k = 0; k < 100; k++)
            {
                if (k < numBytes)
                {
                    buffer[i++] = j[k];
                }
                else
                {
                    i += 1;
                }
            }

            // Length from the record start: 4 + 2 + 100 + 100 + 50 + 4 + 4 + 100 = 364.
            j = (i - tmpI).IntToHexBigEndian(2);

            buffer[sizeI++] = j[0];
            buffer[sizeI] = j[1];
        }
    }
}
