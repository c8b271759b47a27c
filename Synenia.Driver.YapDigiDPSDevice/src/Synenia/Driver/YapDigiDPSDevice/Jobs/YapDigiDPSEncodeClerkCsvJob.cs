/*
 * Writes a clerk as one CSV line: the common header, then the clerk name quoted and cut to 16
 * characters. Five employee name slots follow, each a fixed 3 and a quoted name, then the password
 * and an empty field. Unused slots become two empty fields, so the password always lands at
 * position 16.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    internal sealed class YapDigiDPSEncodeClerkCsvJob : YapDigiDPSAbstractEncodeJob
    {
        public YapDigiDPSEncodeClerkCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {

        }
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            var supportedFile_ = supportedFile as YapDigiClerkFile;

            string lineStr = string.Empty;

            lineStr += DateTime.Now.ToString("yyyyMMdd") + ",";
            lineStr += ",";
            lineStr += "0,";
            lineStr += supportedFile_.ClerkNumber.ToString() + ",";
            lineStr += Convert.ToByte(supportedFile_.FlagForDeleting).ToString() + ",";

            int editlength = 16;
            string tempText = supportedFile_.ClerkName;
            tempText = tempText.Replace("\"", "\"\"");
            int textlength = tempText.Length;
            if (textlength > editlength)
                textlength = editlength;
            lineStr += "\"";
            for (int m = 0; m < textlength; m++)
            {
                lineStr += tempText[m].ToString(); ;
                editlength--;
            }
            lineStr += "\",";

            // Only the first five employee names are written, and each is cut to 32 characters of
            // its quote-doubled text.
            int count = supportedFile_.EmployeeName.Count;
            YapDigiDeviceString tempDeviceStr;
            for (int i = 0; i < 5; i++)
            {
                if (i < count)
                {
                    editlength = 32;
                    tempDeviceStr = supportedFile_.EmployeeName[i];
                    tempDeviceStr.Text = tempDeviceStr.Text.Replace("\"", "\"\"");
                    textlength = tempDeviceStr.Text.Length;
                    if (textlength > editlength)
                        textlength = editlength;
                    // Every used slot starts with a fixed 3, not a value taken from the entry.
                    lineStr += "3,";
                    lineStr += "\"";
                    for (int m = 0; m < textlength; m++)
                    {
                        lineStr += tempDeviceStr.Text[m].ToString();
                        editlength--;
                    }
                    lineStr += "\",";
                }
                else
                    lineStr += ",,";
            }


            // ClerkPassword is written through ToString, without quoting.
            lineStr += supportedFile_.ClerkPassword.ToString() + ",";
            lineStr += ",";

            StreamWriter sr = new StreamWriter(dataStream, this.CharacterEncoding);
            sr.WriteLine(lineStr);
            sr.Flush();
        }
    }
}
