/*
 * Writes one advertisement as a single CSV line to the given stream. The line holds today's date,
 * an empty field, a zero, the number, the delete flag, the first name's font size, all names
 * joined into one quoted text field, and an empty field. The StreamWriter is flushed but not
 * disposed, so the stream stays open for the caller.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    internal sealed class YapDigiDPSEncodeAdvertisementCsvJob : YapDigiDPSAbstractEncodeJob
    {
        public YapDigiDPSEncodeAdvertisementCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {

        }
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            var supportedFile_ = supportedFile as YapDigiAdvertisementFile;

            string lineStr = string.Empty;

            lineStr += DateTime.Now.ToString("yyyyMMdd") + ",";
            lineStr += ",";
            lineStr += "0,";
            lineStr += supportedFile_.AdvertisementNumber.ToString() + ",";
            lineStr += Convert.ToByte(supportedFile_.FlagForDeleting).ToString() + ",";

            // Only the first name's font size is written; an empty name list writes 0.
            if (supportedFile_.AdvertisementNames.Count > 0)
                lineStr += ((int)GetFontSize(supportedFile_.AdvertisementNames[0].FontSize)).ToString() + ",";
            else
                lineStr += "0,";

            // All names share one budget of 93 characters, counted after quotes are doubled. Each
            // name after the first spends one character of it on its joining space.
            int editlength = 93;

            for (int i = 0; i < supportedFile_.AdvertisementNames.Count; i++)
            {
                if(i==0)
                    lineStr += "\"";
                else
                {
                    lineStr += " ";
                    editlength--;
                }

                string tempText = supportedFile_.AdvertisementNames[i].Text;
                tempText = tempText.Replace("\"", "\"\"");
                int textlength = tempText.Length;
                if (textlength > editlength)
                    textlength = editlength;
                // An even piece count from Split means an odd number of quote characters, so the
                // cut fell inside a doubled quote and one more character is dropped. For example,
                // text ab" escapes to ab"" and, cut at 3, becomes ab.
                if (textlength > 0 && tempText.Substring(0, textlength).Split('"').Length % 2 == 0)
                    textlength--;

                for (int m = 0; m < textlength; m++)
                {
                    lineStr += tempText[m].ToString(); ;
                    editlength--;
                }
            }
            // When the list is empty, no opening quote was written, so both quotes are added
            // here and the field stays balanced.
            lineStr += supportedFile_.AdvertisementNames.Count > 0 ? "\"," : "\"\",";
            lineStr += ",";

            StreamWriter sr = new StreamWriter(dataStream, this.CharacterEncoding);
            sr.WriteLine(lineStr);
            sr.Flush();
        }
    }
}
