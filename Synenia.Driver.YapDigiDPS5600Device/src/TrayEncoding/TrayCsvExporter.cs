using System;
using System.Text;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Dps5600Labels;

namespace TrayEncoding
{
    /// <summary>
    /// Writes one tray record.
    /// </summary>
    internal sealed class TrayCsvExporter : Dps5600EncodeJobBase
    {
        public TrayCsvExporter(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile file, Stream writer)
        {
            YapDigiTrayFile z = file as YapDigiTrayFile;

            string s = string.Empty;

            //[OBLIGATORNÍ] Datum a čas operace
            s += DateTime.Now.ToString("yyyyMMdd") + ",";

            //[POVINNÉ] Akce
            s += ",";

            //[POVINNÉ] Režim overwrite (0-Neprepisuj,1-Prepisuj)
            s += "0,";

            //[POVINNÉ] Identifikátor
            s += z.TrayNumber + ",";

            //[POVINNÉ] Způsob, jakým je nakládáno se smazanými položkami
            s += Convert.ToByte(z.FlagForDeleting) + ",";

            //[POVINNÉ] Název
            int dlr = 10;
            string nazev = z.TrayName;

            // Quotes are doubled before truncation, so escaped quotes count toward the
            // 10-character limit.
            nazev = nazev.Replace("\"", "\"\"");

            int lenz = nazev.Length;

            // Tray names are limited to 10 characters. For example, "Big tray XL" (11 characters)
            // becomes "Big tray X".
            if (lenz > dlr)
            {
                lenz = dlr;
                if (nazev.Substring(0, lenz).Split('"').Length % 2 == 0) lenz--;
            }

            s += "\"";

            for (int i = 0; i < lenz; i++, dlr--)
            {
                s += nazev[i];
            }

            s += "\",";

            //[POVINNÉ] Základní hodnota pro tárování vaničky
            s += z.TrayTare + ",";

            //[POVINNÉ] Základní hodnota pro tárování obalu
            s += z.WrapTare + ",";

            //odeslani
            StreamWriter pp = new StreamWriter(writer, Encoding.GetEncoding((int)Device.EncodingCharacters));
            pp.WriteLine(s);

            pp.Flush();
        }
    }
}
