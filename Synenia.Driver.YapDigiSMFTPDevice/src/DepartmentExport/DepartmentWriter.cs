/*
 * Turns one department record into a single CSV line (code, delete flag as 0 or 1, and the quoted
 * name) and writes it to the given stream in the device's code page.
 */
using System;
using System.IO;
using System.Text;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace DepartmentExport
{
    internal sealed class DepartmentWriter : SmftpEncoding.SmftpEncodeJobBase
    {
        public DepartmentWriter(YapDigiAbstractDevice device) : base(device) { }
        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
        {
            YapDigiDepartmentFile department = file as YapDigiDepartmentFile;
            string text = string.Empty;
            text += department.DepartmentCode + ",";
            text += Convert.ToByte(department.FlagForDeleting) + ",";

            int maxLength = 16;
            string txt = department.DepartmentName.Text;
            // Quotes are doubled before truncation, so the 16-character cap counts escaped quotes
            // twice; a doubled pair at the cut is dropped whole.
            txt = txt.Replace("\"", "\"\"");

            int length = txt.Length;
            if (length > maxLength)
            {
                length = maxLength;
                // Example: if the escaped text has a quote pair at positions 15 and 16, the first
                // 16 characters hold one quote, Split gives two parts, and length becomes 15.
                if (txt.Substring(0, length).Split('"').Length % 2 == 0) length--;
            }

            text += "\"";
            for (int i = 0; i < length; i++, maxLength--)
            {
                text += txt[i].ToString();
            }
            text += "\"";

            // EncodingCharacters is passed as a code page number; the writer is flushed but not
            // disposed, so the caller's stream stays open.
            StreamWriter writer = new StreamWriter(stream, Encoding.GetEncoding((int)Device.EncodingCharacters));

            writer.WriteLine(text);
            writer.Flush();
        }
    }
}
