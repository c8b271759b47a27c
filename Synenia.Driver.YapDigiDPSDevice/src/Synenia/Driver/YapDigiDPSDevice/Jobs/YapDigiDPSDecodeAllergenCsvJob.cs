/*
 * Decodes an allergen row into a YapDigiAllergenFile: number, character size, text, and a font
 * style built from two style fields. Parse and index failures mark the file as corrupted instead
 * of throwing.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    internal sealed class YapDigiDPSDecodeAllergenCsvJob : YapDigiDPSAbstractDecodeCsvJob
    {
        public YapDigiDPSDecodeAllergenCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {

        }
        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            var decodedFile = new YapDigiAllergenFile();

            int i = 0;
            try
            {
                // The number is at 3, the size at 5, the text at 6, the style at 8 and the bold
                // field at 9. Indexes 0 to 2, 4 and 7 are skipped.
                i++;
                i++;
                i++;
                decodedFile.AllergenNumber = int.Parse(fields[i++]);
                i++;
                decodedFile.CharacterSize = GetFontSize((YapDigiDPSFontSizeTypes)int.Parse(fields[i++]));
                decodedFile.OriginalText = fields[i++];
                i++;
                YapDigiDPSFontStyleTypes tempDPSStyle = (YapDigiDPSFontStyleTypes)int.Parse(fields[i++]);
                // Underline is checked first, then Invert, then Frame, so only one of them is kept;
                // Underline's code 3 holds the Frame and Invert bits.
                if ((tempDPSStyle & YapDigiDPSFontStyleTypes.Underline) == YapDigiDPSFontStyleTypes.Underline)
                    decodedFile.FontStyle = YapFontStyleTypes.Underline;
                else if ((tempDPSStyle & YapDigiDPSFontStyleTypes.Invert) == YapDigiDPSFontStyleTypes.Invert)
                    decodedFile.FontStyle = YapFontStyleTypes.Invert;
                else if ((tempDPSStyle & YapDigiDPSFontStyleTypes.Frame) == YapDigiDPSFontStyleTypes.Frame)
                    decodedFile.FontStyle = YapFontStyleTypes.Frame;
                // The second style field can only add Bold on top of the single style kept above.
                // If none of Underline, Invert or Frame matched, Bold is ORed onto FontStyle's
                // default value.
                tempDPSStyle = (YapDigiDPSFontStyleTypes)int.Parse(fields[i++]);
                if ((tempDPSStyle & YapDigiDPSFontStyleTypes.Bold) == YapDigiDPSFontStyleTypes.Bold)
                    decodedFile.FontStyle = decodedFile.FontStyle | YapFontStyleTypes.Bold;
            }
            catch (Exception ex)
            {
                decodedFile.IsCorrupted = true;
                decodedFile.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }

            return decodedFile;
        }
    }
}
