/*
 * Maps department CSV records to YapDigiDepartmentFile and back. Decoding takes the code, skips
 * the flag and fills DepartmentName.Text. Encoding writes the code, the delete flag and the quoted
 * name. Only the decoder catches errors; the encoder lets exceptions reach its caller.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using System.IO;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    internal sealed class YapDigiSMFTPDecodeDepartmentCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
    {
        public YapDigiSMFTPDecodeDepartmentCsvJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            var file = new YapDigiDepartmentFile();
            var i = 0;

            try
            {
                file.DepartmentCode = int.Parse(fields[i++]);
                i++; // Flag
                file.DepartmentName.Text = fields[i++];
            }
            catch (Exception e)
            {
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i + " - " + e;
            }
            return file;
        }
    }

    internal sealed class YapDigiSMFTPEncodeDepartmentCSVJob : YapDigiSMFTPAbstractEncodeJob
    {
        public YapDigiSMFTPEncodeDepartmentCSVJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            var file = supportedFile as YapDigiDepartmentFile;
            var strBuf = string.Empty;
            strBuf = strBuf + file.DepartmentCode + ",";
            strBuf = strBuf + Convert.ToByte(file.FlagForDeleting) + ",";

            const int maxChar = 16;
            var departmentName = file.DepartmentName.Text.Replace("\"", "\"\"");
            var textLenght = departmentName.Length;
            // The parity check runs only when the name is cut. A full doubled name always holds an
            // even number of quotes, so this gives the same result as checking every time.
            if (textLenght > maxChar)
            {
                textLenght = maxChar;
                // Example: 15 letters followed by a quote become 17 characters and are cut to 16,
                // and the lone quote at the end is dropped, leaving 15.
                if (departmentName.Substring(0, textLenght).Split('"').Length % 2 == 0) textLenght--;
            }

            strBuf += '"';

            var i = 0;
            while (i < textLenght)
            {
                strBuf += departmentName[i];
                ++i;
            };

            // Only the closing quote ends the line, so the name is the last column.
            strBuf += '"';

            var streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            streamWriter.WriteLine(strBuf);
            streamWriter.Flush();
        }
    }
}
