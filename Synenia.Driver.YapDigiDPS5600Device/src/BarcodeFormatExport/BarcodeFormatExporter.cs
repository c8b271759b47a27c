using System;
using System.IO;
using System.Linq;
using Dps5600Labels;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace BarcodeFormatExport
{
    /// <summary>
    /// Writes one barcode format record as a single CSV line: a header, a quoted name and twelve
    /// fixed groups of code fields.
    /// </summary>
    internal sealed class BarcodeFormatExporter : Dps5600EncodeJobBase
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public BarcodeFormatExporter(YapDigiAbstractDevice device) : base(device) { }


        // funkce na zpracovani jobu - tedy konverze ze vstupniho souboru do stremu
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public override void ProcessJob(YapDigiAbstractFile file, Stream stream)
        {
            var jobFile = file as YapDigiBarcodeFormatFile;

            string text = string.Empty;


            // jmeno stylu
            text += DateTime.Now.ToString("yyyyMMdd") + ",";

            // cislo formatu
            text += "" + ",";

            // OV tabulka - HEADER

            // cislo noveho formatu
            text += "0" + ",";

            // aktualni cislo formatu v DPSU pro prejmenovani
            text += jobFile.BarcodeNumber + ",";

            // PD
            text += System.Convert.ToByte(jobFile.FlagForDeleting) + ",";

            // ID trasy
            text += "" + ",";

            // Report
            text += (int)ToDps5600FontSizeType(jobFile.BarcodeName.FontSize) + ",";
            // The name keeps at most 20 characters, counted after quotes are doubled, so "AB"
            // becomes four characters before the cut.
            int maxLenght = 20;
            string name = jobFile.BarcodeName.Text;

            // nahrazeni uvozovek, aby nepadl excel
            name = name.Replace("\"", "\"\"");

            // A cut after doubling can end inside a doubled quote pair; the cut then moves back by
            // one character so no single quote is left before the closing one.
            int nameLenght = name.Length;
            if (nameLenght > maxLenght)
            {
                nameLenght = maxLenght;
                if (name.Substring(0, nameLenght).Split('"').Length % 2 == 0) nameLenght--;
            }

            text += "\"";
            // Only t bounds the loop; maxLenght is decremented but not read after this point.
            for (int t = 0; t < nameLenght; t++, maxLenght--)
            {
                text += name[t].ToString();
            }
            text += "\",";

            // typ kodu
            text += (int)jobFile.BarcodeType + ",";

            // pocet cifer u Bitmap
            text += "" + ",";

            // kody

            int codeFieldsCount = jobFile.BarcodeFields[0].AiCodeFile.AICodeFields.Count();

            // Always twelve groups are written so the column count stays fixed whatever the number
            // of defined codes.
            for (int t = 0; t < 12; t++)
            {
                if (t < codeFieldsCount)
                {
                    // pocet cifer
                    text += jobFile.BarcodeFields[0].AiCodeFile.AICodeFields[t].DataDigits + ",";

                    // zarovnani
                    text += "" + ",";

                    // data source
                    text += ((int)jobFile.BarcodeFields[0].AiCodeFile.AICodeFields[t].DataSource) + ",";

                    // data preset
                    text += jobFile.BarcodeFields[0].AiCodeFile.AICodeFields[t].DataPreset + ",";

                    // kontrola na db
                    text += "1" + ",";

                    // kontrola na delku
                    text += "" + ",";

                    // pocet opakovani
                    text += "1" + ",";

                    // oddelovat zapatou?
                    text += "1" + ",";

                    // formatovat string
                    text += "" + ",";

                    // nazev pole
                    text += "" + ",";
                }
                else
                {
                    // An unused group still takes ten empty columns, matching the ten values
                    // written for a used one.
                    text += ",,,,,,,,,,";
                }
            }

            // The writer is flushed but not disposed, so the stream stays open for the caller.
            StreamWriter writer = new StreamWriter(stream, System.Text.Encoding.GetEncoding((int)((Synenia.Driver.YapDevice.YapAbstractDevice)Device).EncodingCharacters));
            writer.WriteLine(text);
            writer.Flush();
        }
    }
}
