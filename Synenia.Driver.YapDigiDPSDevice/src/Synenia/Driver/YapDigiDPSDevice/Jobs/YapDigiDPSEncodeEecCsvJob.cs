/*
 * Writes a YapDigiEecFile as one CSV line. The fields are today's date as yyyyMMdd, an empty
 * field, "0", the EEC number, the delete flag as 0 or 1, the device font-size code, and the quoted
 * country name cut to 10 characters. The writer is flushed but not disposed, so the caller's
 * stream stays open. The argument must be a YapDigiEecFile; otherwise the as-cast yields null and
 * the first field access throws.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    /// <summary>
    /// Кодирование страны производителя
    /// </summary>
    internal sealed class YapDigiDPSEncodeEecCsvJob : YapDigiDPSAbstractEncodeJob
    {
        public YapDigiDPSEncodeEecCsvJob(YapDigiAbstractDevice device) : base(device) { }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, System.IO.Stream dataStream)
        {
            YapDigiEecFile file = supportedFile as YapDigiEecFile;

            string dataString = string.Empty;

            dataString += DateTime.Now.ToString("yyyyMMdd") + ",";
            dataString += "" + ",";
            dataString += "0" + ",";
            dataString += file.EECNumber.ToString() + ",";
            dataString += Convert.ToByte(file.FlagForDeleting).ToString() + ",";

            dataString += ((int)base.GetFontSize(file.CountryName.FontSize)).ToString() + ",";

            // For example, ABCDEFGHI"X doubles its quote and becomes 12 characters long. Its first
            // 10 characters end on a lone quote, so the split gives two parts, and the cut moves
            // to 9.
            int finalMaxChars = 10;
            string finalString = file.CountryName.Text;
            finalString = finalString.Replace("\"", "\"\"");
            int actualLength = finalString.Length;

            if (actualLength > finalMaxChars) { actualLength = finalMaxChars; }
            // Do not split a doubled quote pair at the cut.
            if (finalString.Substring(0, actualLength).Split('"').Length % 2 == 0) { actualLength--; }

            dataString += "\"";
            int j = 0;
            while (j < actualLength)
            {
                dataString += "" + finalString[j];
                j++;
                finalMaxChars--;
            }
            dataString += "\",";
            
            System.IO.StreamWriter sw = new System.IO.StreamWriter(dataStream, base.CharacterEncoding);
            sw.WriteLine(dataString);
            sw.Flush();
        }
    }
}
