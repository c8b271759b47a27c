/*
 * Writes a YapDigiEECFile as one comma-separated line to the stream, encoded with the device's
 * code page. The fields are today's date, an empty field, a fixed 0, the number, the deletion flag
 * as 1 or 0, the font size code of CountryName and its quoted text. That text is limited to 10
 * characters after the quotes are doubled.
 */
using System;
using System.IO;
using Dps5600Labels;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace EECEncoding
{
    internal sealed class EecFileExporter : Dps5600EncodeJobBase
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public EecFileExporter(YapDigiAbstractDevice device) : base(device)
        {
        }

        // funkce na zpracovani jobu - tedy konverze ze vstupniho souboru do stremu
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
        {
            // Any other file type makes jobFile null, and the first member access below then
            // throws.
            var jobFile = file as YapDigiEECFile;

            string text = string.Empty;


            // jmeno stylu
            text += DateTime.Now.ToString("yyyyMMdd") + ",";

            // cislo formatu
            text += "" + ",";

            // OV tabulka - HEADER

            // cislo noveho formatu
            text += "0" + ",";

            // aktualni cislo formatu v DPSU pro prejmenovani
            text += jobFile.EECNumber + ",";

            // PD
            text += System.Convert.ToByte(jobFile.FlagForDeleting) + ",";

            // Report
            text += (int)ToDps5600FontSizeType(jobFile.CountryName.FontSize) + ",";
            int maxLenght = 10;
            string name = jobFile.CountryName.Text;

            // nahrazeni uvozovek, aby nepadl excel
            name = name.Replace("\"", "\"\"");

            // An odd number of quotes in the cut prefix means the cut split a doubled pair, so one
            // more character is dropped. For example, 123456789"x doubles to 12 characters. Its
            // first 10 end in a single quote, Split gives 2 parts, and the field becomes
            // "123456789".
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

            // WriteLine adds the writer's newline after the trailing comma. Flush pushes the text
            // out without closing the caller's stream.
            StreamWriter writer = new StreamWriter(stream, System.Text.Encoding.GetEncoding((int)((Synenia.Driver.YapDevice.YapAbstractDevice)Device).EncodingCharacters));
            writer.WriteLine(text);
            writer.Flush();
        }
    }
}
