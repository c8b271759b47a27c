using System;
using System.IO;
using System.Text;
using Dps5600Labels;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiDPS5600Device.Enums;

namespace CategoryExport
{
    /// <summary>
    /// Writes a category as one line: date, empty type, line number 0, number, deletion flag, font
    /// size and quoted name.
    /// </summary>
    internal sealed class TraceabilityCategoryWriter : Dps5600EncodeJobBase
    {
        public TraceabilityCategoryWriter(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
        {
            YapDigiTraceabilityCategoryFile categoryFile = file as YapDigiTraceabilityCategoryFile;
            string line = string.Empty;
            // The date written is today's date, not a value taken from the record.
            line += DateTime.Now.ToString("yyyyMMdd") + ",";
            line += "" + ","; //Type of file
            line += "0" + ","; //Line number
            line += categoryFile.CategoryNumber + ","; //Category number
            line += Convert.ToByte(categoryFile.FlagForDeleting) + ","; //Flag for deleting
            line += (int)ToDps5600FontSizeType(categoryFile.CategoryName.FontSize) + ","; //Font size

            int correctLength = 80; //The maximum length of text.
            string text = categoryFile.CategoryName.Text;
            // Quotes are doubled before truncation, so the 80-character limit counts the escaped
            // text; a 79-character name with one quote becomes 81 and is cut to at most 80, keeping
            // each doubled quote pair whole.
            text = text.Replace("\"", "\"\"");
            int textLength = text.Length;
            if (textLength > correctLength) textLength = correctLength;
            if (text.Substring(0, textLength).Split('"').Length % 2 == 0) textLength--;

            line += "\"";
            for (int i = 0; i < textLength; i++, correctLength--) line += text[i];
            line += "\",";

            // The text encoding comes from the device, so characters outside its code page are not
            // kept as they are.
            StreamWriter sw = new StreamWriter(stream, Encoding.GetEncoding((int)Device.EncodingCharacters));
            sw.WriteLine(line);
            sw.Flush();
        }
    }
}
