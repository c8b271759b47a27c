/*
 * Writes a YapDigiCountryFile to the caller's stream as one comma-separated line, in the layout
 * CountryFileImporter reads back. The fields are today's local date as yyyyMMdd, an empty field, a
 * fixed 0, the country number, the deletion flag as 1 or 0, the font size code and the quoted
 * name. The line is encoded with the code page held by the device.
 */
using System;
using System.IO;
using Dps5600Labels;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace CountryEncoding
{
    internal sealed class CountryFileExporter : Dps5600EncodeJobBase
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public CountryFileExporter(YapDigiAbstractDevice device) : base(device)
        {
        }

        // funkce na zpracovani jobu - tedy konverze ze vstupniho souboru do stremu
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
        {
            // A file of another type becomes null here and then fails at the first member access
            // below.
            var jobFile = file as YapDigiCountryFile;

            string text = string.Empty;


            // jmeno stylu
            text += DateTime.Now.ToString("yyyyMMdd") + ",";

            // cislo formatu
            text += "" + ",";

            // OV tabulka - HEADER

            // cislo noveho formatu
            text += "0" + ",";

            // aktualni cislo formatu v DPSU pro prejmenovani
            text += jobFile.CountryNumber + ",";

            // PD
            text += System.Convert.ToByte(jobFile.FlagForDeleting) + ",";

            // Report
            text += (int)ToDps5600FontSizeType(jobFile.CountryName.FontSize) + ",";
            int maxLenght = 80;
            string name = jobFile.CountryName.Text;

            // nahrazeni uvozovek, aby nepadl excel
            name = name.Replace("\"", "\"\"");

            // Doubling the quotes can make the name longer than 80 characters. If the cut prefix
            // holds an odd number of quotes, the cut splits a doubled pair, so one more character
            // is dropped. For example, 79 letters followed by a quote double to 81 characters. The
            // first 80 hold one quote, Split gives 2 parts, and 79 characters are kept.
            int nameLenght = name.Length;
            if (nameLenght > maxLenght)
            {
                nameLenght = maxLenght;
                if (name.Substring(0, nameLenght).Split('"').Length % 2 == 0) nameLenght--;
            }

            text += "\"";
            for (int t = 0; t < nameLenght; t++, maxLenght--)
            {
                text += name[t].ToString();
            }
            text += "\",";

            // The code page number is taken from the device's EncodingCharacters. The writer is
            // flushed rather than disposed, so the text reaches the stream while the stream stays
            // open for the caller.
            StreamWriter writer = new StreamWriter(stream, System.Text.Encoding.GetEncoding((int)((Synenia.Driver.YapDevice.YapAbstractDevice)Device).EncodingCharacters));
            writer.WriteLine(text);
            writer.Flush();
        }
    }
}
