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

namespace BreedExport
{
    /// <summary>
    /// Writes a breed as one line: date, empty type, line number 0, number, deletion flag, font
    /// size and quoted name.
    /// </summary>
    internal sealed class TraceabilityBreedWriter : Dps5600EncodeJobBase
    {
        public TraceabilityBreedWriter(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
        {
            YapDigiTraceabilityBreedFile breedFile = file as YapDigiTraceabilityBreedFile;
            string line = string.Empty;
            // The date written is today's date, not a value taken from the record.
            line += DateTime.Now.ToString("yyyyMMdd") + ",";
            line += "" + ","; //Type of file
            line += "0" + ","; //Line number
            line += breedFile.BreedNumber + ","; //Breed number
            line += Convert.ToByte(breedFile.FlagForDeleting) + ","; //Flag for deleting
            line += (int)ToDps5600FontSizeType(breedFile.BreedName.FontSize) + ","; //Font size

            int correctLength = 80; //The maximum length of text.
            string text = breedFile.BreedName.Text;
            // Quotes are doubled before truncation, so the 80-character limit counts the escaped
            // text; a 79-character name with one quote becomes 81 and is cut to 80, or to 79 when
            // the cut would split a doubled quote.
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
