/*
 * Writes one country as a CSV line: the common header, the name's font size and the quoted name.
 * The positions match the country decoder, which reads the number at 3, the size at 5 and the text
 * at 6. The writer is flushed and left undisposed.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    internal sealed class YapDigiDPSEncodeCountryCsvJob : YapDigiDPSAbstractEncodeJob
    {
        public YapDigiDPSEncodeCountryCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {

        }
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            var supportedFile_ = supportedFile as YapDigiCountryFile;

            string lineStr = string.Empty;

            lineStr += DateTime.Now.ToString("yyyyMMdd") + ",";
            lineStr += ",";
            lineStr += "0,";
            lineStr += supportedFile_.CountryNumber.ToString() + ",";
            lineStr += Convert.ToByte(supportedFile_.FlagForDeleting).ToString() + ",";

            lineStr += ((int)GetFontSize(supportedFile_.CountryName.FontSize)).ToString() + ",";
            // Quotes are doubled before the 100-character cut, so each quote in the name uses two
            // of the 100 characters.
            int editlength = 100;
            string tempText = supportedFile_.CountryName.Text;
            tempText = tempText.Replace("\"", "\"\"");
            int textlength = tempText.Length;
            if (textlength > editlength)
                textlength = editlength;
            lineStr += "\"";
            for (int i = 0; i < textlength; i++)
            {
                lineStr += tempText[i].ToString(); ;
                editlength--;
            }
            lineStr += "\",";

            StreamWriter sr = new StreamWriter(dataStream, this.CharacterEncoding);
            sr.WriteLine(lineStr);
            sr.Flush();
        }
    }
}
