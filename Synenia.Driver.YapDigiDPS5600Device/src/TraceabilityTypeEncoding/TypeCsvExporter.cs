/*
 * Writes one type record as a single comma-separated line in the device's code page. The columns
 * are the date, an empty action, overwrite mode 0, the type number, the deletion flag, the font
 * size code and the quoted name, each followed by a comma. Names are limited to 80 characters
 * after quote doubling.
 */
using System;
using System.Text;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Dps5600Labels;

namespace TraceabilityTypeEncoding
{
    internal sealed class TypeCsvExporter : Dps5600EncodeJobBase
    {
        public TypeCsvExporter(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile file, Stream writer)
        {
            YapDigiTraceabilityTypeFile z = file as YapDigiTraceabilityTypeFile;

            string s = string.Empty;

            //[OBLIGATORNÍ] Datum a čas operace
            s += DateTime.Now.ToString("yyyyMMdd") + ",";

            //[POVINNÉ] Akce
            s += ",";

            //[POVINNÉ] Režim overwrite (0-Neprepisuj,1-Prepisuj)
            s += "0,";

            //[POVINNÉ] Identifikátor
            s += z.TypeNumber + ",";

            //[POVINNÉ] Způsob, jakým je nakládáno se smazanými položkami
            s += Convert.ToByte(z.FlagForDeleting) + ",";

            //[NEPOVINNÉ] Velikost fontu pro zobrazení na displeji
            s += (int)ToDps5600FontSizeType(z.TypeName.FontSize) + ",";
            
            int dlr = 80;
            string nazev = z.TypeName.Text;

            // Doubling comes before truncation, so each embedded quote uses two of the 80
            // characters.
            nazev = nazev.Replace("\"", "\"\"");

            int lenz = nazev.Length;

            if (lenz > dlr)
            {
                lenz = dlr;
                // An odd quote count in the 80-character prefix means the cut splits a doubled
                // quote. Example: 78 letters then one quote become 80 letters plus... more
                // precisely, 78 letters and two quotes become 82 characters; the first 80 hold one
                // full pair, Split returns 3 pieces (odd), and all 80 are kept.
                if (nazev.Substring(0, lenz).Split('"').Length % 2 == 0) lenz--;
            }

            s += "\"";

            for (int i = 0; i < lenz; i++, dlr--)
            {
                s += nazev[i];
            }

            s += "\",";

            //odeslani
            StreamWriter pp = new StreamWriter(writer, Encoding.GetEncoding((int)Device.EncodingCharacters));
            // The writer is flushed but not disposed, which leaves the caller's stream open while
            // the line still reaches it.
            pp.WriteLine(s);

            pp.Flush();
        }
    }
}
