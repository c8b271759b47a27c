/*
 * Serializes one supplier record as a single comma-separated line and writes it to the given
 * stream in the device's code page. The line has ten columns, each followed by a comma: today's
 * date, an empty action, overwrite mode 0, the supplier number, the deletion flag as a byte, an
 * empty column, the font size code, the quoted name and two empty columns. SupplierCsvImporter
 * reads the number, font size and name back from the same positions.
 */
using System;
using System.Text;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Dps5600Labels;

namespace SupplierExport
{
    internal sealed class SupplierCsvExporter : Dps5600EncodeJobBase
    {
        public SupplierCsvExporter(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile file, Stream writer)
        {
            YapDigiTraceabilitySupplierFile z = file as YapDigiTraceabilitySupplierFile;

            string s = string.Empty;

            //[OBLIGATORNÍ] Datum a čas operace
            s += DateTime.Now.ToString("yyyyMMdd") + ",";

            //[POVINNÉ] Akce
            s += ",";

            //[POVINNÉ] Režim overwrite (0-Neprepisuj,1-Prepisuj)
            s += "0,";

            //[POVINNÉ] Identifikátor
            s += z.SupplierNumber + ",";

            //[POVINNÉ] Způsob, jakým je nakládáno se smazanými položkami
            s += Convert.ToByte(z.FlagForDeleting) + ",";
            // This extra empty column keeps the font size at index 6 and the name at index 7, the
            // positions the importer reads.
            s += ",";

            //[NEPOVINNÉ] Velikost fontu pro zobrazení na displeji
            s += (int)ToDps5600FontSizeType(z.SupplierName.FontSize) + ",";

            int dlr = 80;
            string nazev = z.SupplierName.Text;

            // Quotes are doubled before the length check, so the 80-character limit counts each
            // doubled quote as two characters.
            nazev = nazev.Replace("\"", "\"\"");

            int lenz = nazev.Length;

            if (lenz > dlr)
            {
                lenz = dlr;
                // After doubling, quotes only occur in adjacent pairs, so an odd quote count in
                // the cut prefix (Split returns an even number of pieces) means the cut falls
                // inside a pair, and dropping one character keeps the pair whole. Example: 79
                // letters then a quote become 81 characters; the first 80 hold one quote, Split
                // returns 2 pieces, and 79 characters are kept.
                if (nazev.Substring(0, lenz).Split('"').Length % 2 == 0) lenz--;
            }

            s += "\"";

            for (int i = 0; i < lenz; i++, dlr--)
            {
                s += nazev[i];
            }

            s += "\",";

            s += ",";
            s += ",";

            //odeslani
            StreamWriter pp = new StreamWriter(writer, Encoding.GetEncoding((int)Device.EncodingCharacters));
            // Flush pushes the buffered line into the stream; the writer is not disposed, because
            // disposing it would also close the caller's stream.
            pp.WriteLine(s);

            pp.Flush();
        }
    }
}
