/*
 * Writes a main-group record as one CSV line: group code, delete flag as 0 or 1, linked department
 * code, an empty field, and the name quoted with doubled quotes and cut to 16 characters, followed
 * by a comma.
 */
using System;
using System.IO;
using System.Text;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace MainGroupExport
{
    internal sealed class MainGroupWriter : SmftpEncoding.SmftpEncodeJobBase
    {
        public MainGroupWriter(YapDigiAbstractDevice device) : base(device) { }
        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
        {
            YapDigiMainGroupFile group = file as YapDigiMainGroupFile;
            string text = string.Empty;
            text += group.MainGroupCode + ",";
            text += Convert.ToByte(group.FlagForDeleting) + ",";
            text += group.LinkedDepartmentCode + ",";

            // This empty field is the one the reader skips at index 3 before reading the name.
            text += ",";
            int maxLength = 16;
            string txt = group.MainGroupName.Text;
            txt = txt.Replace("\"", "\"\"");
            int length = txt.Length;
            if (length > maxLength)
            {
                length = maxLength;
                // An odd quote count in the first 16 characters means the cut split a doubled
                // pair, so the lone quote is dropped too.
                if (txt.Substring(0, length).Split('"').Length % 2 == 0) length--;
            }

            text += "\"";
            for (int i = 0; i < length; i++, maxLength--)
            {
                text += txt[i].ToString();
            }
            text += "\",";

            StreamWriter writer = new StreamWriter(stream, Encoding.GetEncoding((int)Device.EncodingCharacters));

            writer.WriteLine(text);
            writer.Flush();
        }
    }
}
