/*
 * Writes one AI code as a CSV line with the common header, an empty field, the name's font size
 * and quoted name, the main AI code block, and eight more six-field blocks. Missing blocks are
 * written as six empty fields, so every line has the fixed positions the AI code decoder expects.
 * The writer is flushed and left undisposed.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    internal sealed class YapDigiDPSEncodeAiCodeCsvJob : YapDigiDPSAbstractEncodeJob
    {
        public YapDigiDPSEncodeAiCodeCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {

        }
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            var supportedFile_ = supportedFile as YapDigiAICodeFile;

            string lineStr = string.Empty;

            lineStr += DateTime.Now.ToString("yyyyMMdd") + ",";
            lineStr += ",";
            lineStr += "0,";
            lineStr += supportedFile_.AICodeNumber.ToString() + ",";
            lineStr += Convert.ToByte(supportedFile_.FlagForDeleting).ToString() + ",";
            lineStr += ",";

            // The name is cut to the first 30 characters of its quote-doubled text.
            lineStr += ((int)GetFontSize(supportedFile_.AICodeName.FontSize)).ToString() + ",";
            int editlength = 30;
            string tempText = supportedFile_.AICodeName.Text;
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

            // AICode is always written, as the block at positions 8 to 13.
            YapDigiAICodeField TmpSord = supportedFile_.AICode;
            lineStr += ((int)TmpSord.DataType).ToString() + ",";
            lineStr += ((int)TmpSord.DataSize).ToString() + ",";
            lineStr += TmpSord.DataDigits.ToString() + ",";
            lineStr += TmpSord.DataFlag.ToString() + ",";
            lineStr += ((int)TmpSord.DataSource).ToString() + ",";
            lineStr += TmpSord.DataPreset + ",";

            // Slots beyond AICodeFields.Count become six empty fields, which the decoder skips
            // because their type field is empty. Entries after the eighth are not written.
            int count = supportedFile_.AICodeFields.Count;
            for (int i = 0; i < 8; i++)
            {
                if (i < count)
                {
                    TmpSord = supportedFile_.AICodeFields[i];

                    lineStr += ((int)TmpSord.DataType).ToString() + ",";
                    lineStr += ((int)TmpSord.DataSize).ToString() + ",";
                    lineStr += TmpSord.DataDigits.ToString() + ",";
                    lineStr += TmpSord.DataFlag.ToString() + ",";
                    lineStr += ((int)TmpSord.DataSource).ToString() + ",";
                    lineStr += TmpSord.DataPreset + ",";
                }
                else
                    lineStr += ",,,,,,";
            }

            StreamWriter sr = new StreamWriter(dataStream, this.CharacterEncoding);
            sr.WriteLine(lineStr);
            sr.Flush();
        }
    }
}
