using System;
using System.Text;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Dps5600Labels;

namespace KindExport
{
    /// <summary>
    /// Writes one traceability-kind record as a single comma-separated line in the device encoding.
    /// </summary>
    internal sealed class KindCsvExporter : Dps5600EncodeJobBase
    {
        public KindCsvExporter(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// The file must be a YapDigiTraceabilityKindFile. The date is taken from the clock at
        /// write time, not from the record.
        /// </summary>
        public override void ProcessJob(YapDigiAbstractFile file, Stream writer)
        {
            YapDigiTraceabilityKindFile z = file as YapDigiTraceabilityKindFile;

            string s = string.Empty;

            //[OBLIGATORNÍ] Datum a čas operace
            s += DateTime.Now.ToString("yyyyMMdd") + ",";

            //[POVINNÉ] Akce
            s += ",";

            //[POVINNÉ] Režim overwrite (0-Neprepisuj,1-Prepisuj)
            s += "0,";

            //[POVINNÉ] Identifikátor
            s += z.KindNumber + ",";

            //[POVINNÉ] Způsob, jakým je nakládáno se smazanými položkami
            s += Convert.ToByte(z.FlagForDeleting) + ",";

            //[NEPOVINNÉ] Velikost fontu pro zobrazení na displeji
            s += (int)ToDps5600FontSizeType(z.KindName.FontSize) + ",";
            
            int dlr = 80;
            string nazev = z.KindName.Text;

            // Quotes are doubled before the length is measured, so the 80-character limit counts
            // each doubled quote as two characters.
            nazev = nazev.Replace("\"", "\"\"");

            int lenz = nazev.Length;

            // Longer names are cut to at most 80 characters, never splitting a doubled quote. For
            // example, a 95-character name keeps its first 80.
            if (lenz > dlr)
            {
                lenz = dlr;
                if (nazev.Substring(0, lenz).Split('"').Length % 2 == 0) lenz--;
            }

            // The name is always wrapped in quotes so that commas inside it do not split the
            // field.
            s += "\"";

            for (int i = 0; i < lenz; i++, dlr--)
            {
                s += nazev[i];
            }

            s += "\",";

            //odeslani
            StreamWriter pp = new StreamWriter(writer, Encoding.GetEncoding((int)Device.EncodingCharacters));
            // The StreamWriter is flushed but not disposed, so the caller's stream stays open.
            pp.WriteLine(s);

            pp.Flush();
        }
    }
}
