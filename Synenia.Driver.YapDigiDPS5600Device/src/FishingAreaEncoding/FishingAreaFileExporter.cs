/*
 * Writes a YapDigiFishingAreaFile as one comma-separated line to the given stream, encoded with
 * the device's code page. The fields are today's date, an empty field, a fixed 0, the area number,
 * the deletion flag as 1 or 0, the font size code and the quoted name. FishingAreaFileImporter
 * reads the number, the font size and the name back.
 */
using System;
using System.IO;
using Dps5600Labels;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace FishingAreaEncoding
{
    internal sealed class FishingAreaFileExporter : Dps5600EncodeJobBase
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public FishingAreaFileExporter(YapDigiAbstractDevice device) : base(device)
        {
        }

        // funkce na zpracovani jobu - tedy konverze ze vstupniho souboru do stremu
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
        {
            var jobFile = file as YapDigiFishingAreaFile;

            string text = string.Empty;


            // jmeno stylu
            text += DateTime.Now.ToString("yyyyMMdd") + ",";

            // cislo formatu
            text += "" + ",";

            // OV tabulka - HEADER

            // cislo noveho formatu
            text += "0" + ",";

            // aktualni cislo formatu v DPSU pro prejmenovani
            text += jobFile.FishingAreaNumber + ",";

            // PD
            text += System.Convert.ToByte(jobFile.FlagForDeleting) + ",";

            // Report
            text += (int)ToDps5600FontSizeType(jobFile.FishingAreaName.FontSize) + ",";
            int maxLenght = 80;
            string name = jobFile.FishingAreaName.Text;

            // nahrazeni uvozovek, aby nepadl excel
            name = name.Replace("\"", "\"\"");

            // The name is limited to 80 characters after the quotes are doubled. If the cut leaves
            // an odd number of quotes, it ends inside a pair, so it shortens by one. For example,
            // 77 letters followed by two quotes double to 81 characters. The first 80 hold three
            // quotes, Split gives 4 parts, so 79 characters are kept.
            int nameLenght = name.Length;
            if (nameLenght > maxLenght)
            {
                nameLenght = maxLenght;
                if (name.Substring(0, nameLenght).Split('"').Length % 2 == 0) nameLenght--;
            }

            // The quotes around the name make commas inside it part of one field. An empty name
            // still gives an empty quoted field.
            text += "\"";
            for (int t = 0; t < nameLenght; t++, maxLenght--)
            {
                text += name[t].ToString();
            }
            text += "\",";

            // Device must be a YapAbstractDevice for this cast. The writer is flushed but not
            // disposed, so the stream stays open for the caller.
            StreamWriter writer = new StreamWriter(stream, System.Text.Encoding.GetEncoding((int)((Synenia.Driver.YapDevice.YapAbstractDevice)Device).EncodingCharacters));
            writer.WriteLine(text);
            writer.Flush();
        }

    }
}
