/*
 * Writes a YapDigiCuttingHallFile as one comma-separated line to the given stream, using the
 * device's code page. The fields are today's date, an empty field, a fixed 0, the hall number, the
 * deletion flag as 1 or 0, the linked country, the font size code and the quoted name.
 * CuttingHallFileImporter reads the number, the country, the font size and the name back from the
 * same positions.
 */
using System;
using System.IO;
using Dps5600Labels;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace CuttingHallEncoding
{
    internal sealed class CuttingHallFileExporter : Dps5600EncodeJobBase
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public CuttingHallFileExporter(YapDigiAbstractDevice device) : base(device)
        {
        }

        // funkce na zpracovani jobu - tedy konverze ze vstupniho souboru do stremu
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
        {
            var jobFile = file as YapDigiCuttingHallFile;

            string text = string.Empty;


            // jmeno stylu
            text += DateTime.Now.ToString("yyyyMMdd") + ",";

            // cislo formatu
            text += "" + ",";

            // OV tabulka - HEADER

            // cislo noveho formatu
            text += "0" + ",";

            // aktualni cislo formatu v DPSU pro prejmenovani
            text += jobFile.CuttingHallNumber + ",";

            // PD
            text += System.Convert.ToByte(jobFile.FlagForDeleting) + ",";

            // code country
            text += jobFile.LinkedCuttingHallCountry + ",";

            // Report
            text += (int)ToDps5600FontSizeType(jobFile.CuttingHallName.FontSize) + ",";

            int maxLenght = 80;
            string name = jobFile.CuttingHallName.Text;

            // nahrazeni uvozovek, aby nepadl excel
            name = name.Replace("\"", "\"\"");

            // The 80-character limit is applied after the quotes are doubled. When the cut prefix
            // contains an odd number of quotes, it ends in the middle of a pair, so the cut moves
            // back one character. For example, a name of 78 letters followed by a quote becomes 80
            // characters, which fits, so nothing is cut.
            int nameLenght = name.Length;
            if (nameLenght > maxLenght)
            {
                nameLenght = maxLenght;
                if (name.Substring(0, nameLenght).Split('"').Length % 2 == 0) nameLenght--;
            }

            // The name is always wrapped in quotes, even when it is empty, so any commas inside it
            // stay part of a single field.
            text += "\"";
            for (int t = 0; t < nameLenght; t++, maxLenght--)
            {
                text += name[t].ToString();
            }
            text += "\",";

            // This cast requires Device to be a YapAbstractDevice. The writer is only flushed,
            // which leaves the caller's stream open.
            StreamWriter writer = new StreamWriter(stream, System.Text.Encoding.GetEncoding((int)((Synenia.Driver.YapDevice.YapAbstractDevice)Device).EncodingCharacters));
            writer.WriteLine(text);
            writer.Flush();
        }
    }
}
