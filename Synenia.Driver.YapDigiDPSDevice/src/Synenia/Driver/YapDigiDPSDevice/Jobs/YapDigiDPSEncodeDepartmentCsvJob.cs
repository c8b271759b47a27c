/*
 * Writes one department as a CSV line: the common header, the quoted name cut to 100 characters
 * after quote doubling, a fixed 0, an empty field and the code type. The writer is flushed and
 * left undisposed, so the stream stays open.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    internal sealed class YapDigiDPSEncodeDepartmentCsvJob : YapDigiDPSAbstractEncodeJob
    {
        public YapDigiDPSEncodeDepartmentCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {

        }
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            var supportedFile_ = supportedFile as YapDigiDepartmentFile;

            string lineStr = string.Empty;

            lineStr += DateTime.Now.ToString("yyyyMMdd") + ",";
            lineStr += ",";
            lineStr += "0,";
            lineStr += supportedFile_.DepartmentCode.ToString() + ",";
            lineStr += Convert.ToByte(supportedFile_.FlagForDeleting).ToString() + ",";

            // The name is written without a font size field, so it sits at position 5, where the
            // department decoder reads it.
            int editlength = 100;
            string tempText = supportedFile_.DepartmentName.Text;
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

            // A fixed 0 and an empty field fill positions 6 and 7, so CodeType lands at 8, the
            // index the decoder checks.
            lineStr += "0,";
            lineStr += ",";
            lineStr += ((int)supportedFile_.CodeType).ToString() + ",";

            StreamWriter sr = new StreamWriter(dataStream, this.CharacterEncoding);
            sr.WriteLine(lineStr);
            sr.Flush();
        }
    }
}
