using System;
using System.IO;
using Dps5600Labels;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace DepartmentEncoding
{
    /// <summary>
    /// Writes one department record with a quoted name of up to 110 characters and the code type
    /// last.
    /// </summary>
    internal sealed class DepartmentFileExporter : Dps5600EncodeJobBase
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public DepartmentFileExporter(YapDigiAbstractDevice device) : base(device)
        {
        }

        // funkce na zpracovani jobu - tedy konverze ze vstupniho souboru do stremu
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
        {
            var jobFile = file as YapDigiDepartmentFile;

            string csvText = string.Empty;


            // jmeno stylu
            csvText += DateTime.Now.ToString("yyyyMMdd") + ",";

            // cislo formatu
            csvText += "" + ",";

            // OV tabulka - HEADER

            // cislo noveho formatu
            csvText += "0" + ",";

            // aktualni cislo formatu v DPSU pro prejmenovani
            csvText += jobFile.DepartmentCode + ",";

            // PD
            csvText += System.Convert.ToByte(jobFile.FlagForDeleting) + ",";

            // 110 is the cap after quotes are doubled; a 120-character name is cut to its first
            // 110.
            int maxLenght = 110;
            string name = jobFile.DepartmentName.Text;

            // nahrazeni uvozovek, aby nepadl excel
            name = name.Replace("\"", "\"\"");

            int nameLenght = name.Length;
            if (nameLenght > maxLenght)
            {
                nameLenght = maxLenght;
                if (name.Substring(0, nameLenght).Split('"').Length % 2 == 0) nameLenght--;
            }

            csvText += "\"";
            for (int t = 0; t < nameLenght; t++, maxLenght--)
            {
                csvText += name[t].ToString();
            }
            csvText += "\",";

            // OV tabulka - WINDOW 1

            // TEXTBOX 1

            // font size
            csvText += "0" + ",";

            // k. sarze
            csvText += "" + ",";

            // label typ ID
            csvText += ((int)jobFile.CodeType).ToString() + ",";

            // The stream is flushed and left open; several records can go to the same stream.
            StreamWriter writer = new StreamWriter(stream, System.Text.Encoding.GetEncoding((int)((Synenia.Driver.YapDevice.YapAbstractDevice)Device).EncodingCharacters));
            writer.WriteLine(csvText);
            writer.Flush();
        }
    }
}
