/*
 * Writes one allergen as a CSV line: the common header, the character size, the quoted text
 * limited to 30 characters, an empty field, a style code, and a bold or italic marker. The writer
 * is flushed and left undisposed, so the stream stays open.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    internal sealed class YapDigiDPSEncodeAllergenCsvJob : YapDigiDPSAbstractEncodeJob
    {
        public YapDigiDPSEncodeAllergenCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {

        }
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            var supportedFile_ = supportedFile as YapDigiAllergenFile;

            string lineStr = string.Empty;

            lineStr += DateTime.Now.ToString("yyyyMMdd") + ",";
            lineStr += ",";
            lineStr += "0,";
            lineStr += supportedFile_.AllergenNumber.ToString() + ",";
            lineStr += Convert.ToByte(supportedFile_.FlagForDeleting).ToString() + ",";

            lineStr += ((int)GetFontSize(supportedFile_.CharacterSize)).ToString() + ",";

            // Quotes are doubled before the 30-character cut, and a doubled quote split by the cut
            // is trimmed the same way as in the advertisement encoder.
            int editlength = 30;
            string tempText = supportedFile_.OriginalText;
            tempText = tempText.Replace("\"", "\"\"");

            lineStr += "\"";
            int textlength = tempText.Length;
            if (textlength > editlength)
                textlength = editlength;
            if (tempText.Substring(0, textlength).Split('"').Length % 2 == 0)
                textlength--;
            for (int i = 0; i < textlength; i++)
            {
                lineStr += tempText[i].ToString(); ;
                editlength--;
            }
            lineStr += "\",";
            lineStr += ",";
            // Only one of Frame, Invert and Underline is written, in that priority, so a style
            // with both Frame and Underline writes 1.
            if ((supportedFile_.FontStyle & YapFontStyleTypes.Frame) == YapFontStyleTypes.Frame)
                lineStr += "1,";
            else if ((supportedFile_.FontStyle & YapFontStyleTypes.Invert) == YapFontStyleTypes.Invert)
                lineStr += "2,";
            else if ((supportedFile_.FontStyle & YapFontStyleTypes.Underline) == YapFontStyleTypes.Underline)
                lineStr += "3,";
            else
                lineStr += "0,";

            // Bold and Italic both write 4 followed by an extra 0 field, so the output can't tell
            // them apart. When either is set, the line has one more field than when neither is
            // set.
            if ((supportedFile_.FontStyle & YapFontStyleTypes.Bold) == YapFontStyleTypes.Bold)
                lineStr += "4,0,";
            else if ((supportedFile_.FontStyle & YapFontStyleTypes.Italic) == YapFontStyleTypes.Italic)
                lineStr += "4,0,";
            else
                lineStr += "0,";

            StreamWriter sr = new StreamWriter(dataStream, this.CharacterEncoding);
            sr.WriteLine(lineStr);
            sr.Flush();
        }
    }
}
