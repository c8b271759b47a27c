/*
 * Writes one cutting hall as a CSV line: the common header, the linked country number, the name's
 * font size and the quoted name, cut to 100 characters after quote doubling. The writer is flushed
 * and left undisposed, so the caller keeps the stream open.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    internal sealed class YapDigiDPSEncodeCuttingHallCsvJob : YapDigiDPSAbstractEncodeJob
    {
        public YapDigiDPSEncodeCuttingHallCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {

        }
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            var supportedFile_ = supportedFile as YapDigiCuttingHallFile;

            string lineStr = string.Empty;

            lineStr += DateTime.Now.ToString("yyyyMMdd") + ",";
            lineStr += ",";
            lineStr += "0,";
            lineStr += supportedFile_.CuttingHallNumber.ToString() + ",";
            lineStr += Convert.ToByte(supportedFile_.FlagForDeleting).ToString() + ",";

            // The linked country number goes at position 5, before the font size and name, which
            // matches where the cutting hall decoder reads it.
            lineStr += supportedFile_.LinkedCuttingHallCountry.ToString() + ",";
            lineStr += ((int)GetFontSize(supportedFile_.CuttingHallName.FontSize)).ToString() + ",";
            int editlength = 100;
            string tempText = supportedFile_.CuttingHallName.Text;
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
