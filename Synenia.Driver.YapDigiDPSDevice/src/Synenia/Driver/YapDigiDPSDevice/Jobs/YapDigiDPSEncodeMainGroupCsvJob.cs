/*
 * Writes a YapDigiMainGroupFile as one CSV line. The fields are today's date, an empty field, "0",
 * the group code, the delete flag, the quoted name, a "0", an empty field, the numeric code type
 * and the linked department. These are the positions YapDigiDPSDecodeMainGroupCsvJob reads back.
 */
using System;

using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDevice;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    /// <summary>
    /// Кодирование группы товаров
    /// </summary>
    internal sealed class YapDigiDPSEncodeMainGroupCsvJob : YapDigiDPSAbstractEncodeJob
    {
        public YapDigiDPSEncodeMainGroupCsvJob(YapDigiAbstractDevice device) : base(device) { }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, System.IO.Stream dataStream)
        {
            YapDigiMainGroupFile file = supportedFile as YapDigiMainGroupFile;

            string dataString = string.Empty;

            dataString += DateTime.Now.ToString("yyyyMMdd") + ",";
            dataString += "" + ",";
            dataString += "0" + ",";
            dataString += file.MainGroupCode.ToString() + ",";
            dataString += Convert.ToByte(file.FlagForDeleting).ToString() + ",";

            int finalMaxChars = 100;
            string finalString = file.MainGroupName.Text;
            finalString = finalString.Replace("\"", "\"\"");
            int actualLength = finalString.Length;
            
            // The cut at 100 is taken after quotes are doubled. A name with 10 quotes, all inside
            // the cut, keeps at most 90 original characters.
            if (actualLength > finalMaxChars) { actualLength = finalMaxChars; }

            dataString += "\"";
            int j = 0;
            while (j < actualLength)
            {
                dataString += "" + finalString[j];
                j++;
                finalMaxChars--;
            }
            dataString += "\",";
            // Fields 6 and 7 are fixed values, and the decoder steps over both.
            dataString += "0" + ",";
            dataString += "" + ",";

            dataString += ((int)file.CodeType).ToString() + ",";
            dataString += file.LinkedDepartmentCode.ToString() + ",";

            System.IO.StreamWriter sw = new System.IO.StreamWriter(dataStream, base.CharacterEncoding);
            sw.WriteLine(dataString);
            sw.Flush();
        }
    }
}
