/*
 * Serializes one traceability record as a single comma-separated line in the device's code page,
 * with columns in the order TraceabilityCsvImporter reads them. The repeated groups (nine cutting
 * hall/country pairs, five fattening countries and three breeds) always emit their full width,
 * padding unused slots with empty columns so later fields keep their positions. Zero values in
 * those groups and in the origin and birth countries are written as empty columns, which the
 * importer treats as absent. The line ends with the reference code followed by four empty columns.
 */
using System;
using System.Text;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Dps5600Labels;

namespace TraceabilityEncoding
{
    internal sealed class TraceabilityCsvExporter : Dps5600EncodeJobBase
    {
        public TraceabilityCsvExporter(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile file, Stream writer)
        {
            YapDigiTraceabilityFile z = file as YapDigiTraceabilityFile;

            string s = string.Empty;

            //[OBLIGATORNÍ] Datum a čas operace
            s += DateTime.Now.ToString("yyyyMMdd") + ",";

            //[POVINNÉ] Akce
            s += ",";

            //[POVINNÉ] Režim overwrite (0-Neprepisuj,1-Prepisuj)
            s += "0,";

            //[POVINNÉ] Identifikátor
            s += z.Number + ",";

            //[POVINNÉ] Způsob, jakým je nakládáno se smazanými položkami
            s += Convert.ToByte(z.FlagForDeleting) + ",";

            //[POVINNÉ] Číslo ganze (poznámka)
            int dlr = 20;
            // The lot number must not be null, since its Length is read. It is cut to at most 20
            // characters and written without quotes or escaping.
            string ganz = z.LotNumber;

            int lenz = ganz.Length;

            if (lenz > dlr)
            {
                lenz = dlr;
            }

            for (int i = 0; i < lenz; i++, dlr--)
            {
                s += ganz[i];
            }

            s += ",";

            //Číslo jatky
            s += z.Slaughterhouse + ",";

            //[POVINNÉ] Země jatky
            s += z.SlaughterCountry + ",";

            //[POVINNÉ] Číslo chladírny masa
            int shlky = z.CuttingHalls.Count;

            for (int i = 0; i < 9; i++)
            {
                // A slot is written only when it exists in CuttingHalls and both its hall and
                // country are nonzero, so CuttingCountries needs an entry at each such index.
                // Example: halls {12, 0} with countries {203, 40} give "12,203," followed by eight
                // ",," pairs.
                if (i < shlky && z.CuttingHalls[i] != 0 && z.CuttingCountries[i] != 0)
                {
                    s += z.CuttingHalls[i] + ",";
                    s += z.CuttingCountries[i] + ",";
                }
                else
                {
                    s += ",,";
                }
            }

            //[POVINNÉ] Země původu masa
            if (z.CountryOfOrigin > 0)
            {
                // Only positive values are written; zero or a negative value leaves the column
                // empty.
                s += z.CountryOfOrigin + ",";
            }
            else
            {
                s += ",";
            }

            //[POVINNÉ] Země narození
            if (z.BornCountry > 0)
            {
                s += z.BornCountry + ",";
            }
            else
            {
                s += ",";
            }

            shlky = z.FattenCountries.Count;

            for (int i = 0; i < 5; i++)
            {
                // Slots beyond the list and zero entries both produce an empty column, so this
                // group always fills indexes 28 to 32.
                if (i < shlky && z.FattenCountries[i] != 0)
                {
                    s += z.FattenCountries[i] + ",";
                }
                else
                {
                    s += ",";
                }
            }

            //[POVINNÉ] GTIN
            s += z.GTINNumber + ",";

            //[POVINNÉ] Druh
            s += z.KindNumber + ",";

            //[POVINNÉ] Kategorie
            s += z.CategoryNumber + ",";

            //[POVINNÉ] Typ
            s += z.TypeNumber + ",";

            //[NEPOVINNÉ] Plemeno
            shlky = z.Breeds.Count;

            for (int i = 0; i < 3; i++)
            {
                if (i < shlky && z.Breeds[i] != 0)
                {
                    s += z.Breeds[i] + ",";
                }
                else
                {
                    s += ",";
                }
            }

            //Pohlaví
            s += ",";

            //[POVINNÉ] Skutečná hmotnost
            s += z.Weight + ",";

            //Žádaná hmotnost
            s += z.Weight + ",";

            //[POVINNÉ] Doba konzumace
            if (z.EatDate != DateTime.MinValue)
            {
                // DateTime.MinValue stands for no date and yields an empty column; otherwise the
                // yyMMdd form matches the importer's ParseExact.
                s += z.EatDate.ToString("yyMMdd") + ",";
            }
            else
            {
                s += ",";
            }

            //[OBLIGATORNÍ] Datum zmrazení
            if (z.EatDate != DateTime.MinValue)
            {
                // The freeze date column at index 44 is also filled from EatDate, so it repeats
                // the consumption date or stays empty with it. The importer skips this column.
                s += z.EatDate.ToString("yyMMdd") + ",";
            }
            else
            {
                s += ",";
            }

            //Druh balení
            s += ",";

            //[NEPOVINNÉ] Referenční kód
            dlr = 20;
            // The reference code follows the same rules as the lot number: not null, at most 20
            // characters, unquoted.
            ganz = z.ReferenceCode;

            lenz = ganz.Length;

            if (lenz > dlr)
            {
                lenz = dlr;
            }

            for (int i = 0; i < lenz; i++, dlr--)
            {
                s += ganz[i];
            }

            s += ",";

            //z [PŘEDBĚŽNÝCH]
            s += ",";

            //[PŘEDBĚŽNÝCH] do
            s += ",";

            //Plánovaný čas snížení
            s += ",";

            // This comma and the three above add four empty columns after the reference code, so
            // the line ends with a comma.
            s += ",";

            //odeslani
            StreamWriter pp = new StreamWriter(writer, Encoding.GetEncoding((int)Device.EncodingCharacters));
            // WriteLine adds the writer's newline after the record. Flush then pushes it into the
            // stream without closing the caller's stream.
            pp.WriteLine(s);

            pp.Flush();
        }
    }
}
