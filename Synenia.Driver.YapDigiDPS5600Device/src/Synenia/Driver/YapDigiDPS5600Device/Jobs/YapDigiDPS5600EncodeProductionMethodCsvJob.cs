/*
 * Encodes a production-method file as one CSV row in the column layout the production-method
 * decoder reads. The columns are date, spare, 0, number, deletion flag, spare, font code, the
 * quoted name capped at 80 characters, and two empty trailing columns.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    sealed class YapDigiDPS5600EncodeProductionMethodCsvJob : YapDigiDPS5600AbstractEncodeJob
    {
        public YapDigiDPS5600EncodeProductionMethodCsvJob(YapDigiAbstractDevice device) : base(device) { }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiProductionMethodFile productionMethod = supportedFile as YapDigiProductionMethodFile;

            string result = string.Empty;
            result += DateTime.Now.ToString("yyyyMMdd") + ",";
            result += ",";//Spare
            result += "0,";//Separator
            result += productionMethod.ProductionMethodNumber + ",";
            result += ((Byte)Convert.ToByte(productionMethod.FlagForDeleting)).ToString() + ",";
            result += ",";//Spare

            // GetFontSize maps the model's font size to the DPS5600 enum, and that enum's numeric
            // value is written.
            result += ((int)GetFontSize(productionMethod.ProductionMethodName.FontSize)).ToString() + ",";

            // 80 bytes
            int stringLength = 80;
            int len;
            string str;
            {
                str = productionMethod.ProductionMethodName.Text;
                // Doubling happens before the 80-character cap, so the cap counts each embedded
                // quote twice.
                str = str.Replace("\"", "\"\"");

                len = str.Length;
                if (len > stringLength)
                {
                    len = stringLength;
                }
                result += "\"";
                for (int k = 0; k < len; k++)
                {
                    result += str[k];
                    stringLength--;
                }
                // These commas produce the two empty columns the decoder skips as spare and end
                // marker, plus an empty final column after them.
                result += "\",";
                result += ",";
                result += ",";
            }

            var streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            streamWriter.WriteLine(result);
            streamWriter.Flush();
        }
    }
}
