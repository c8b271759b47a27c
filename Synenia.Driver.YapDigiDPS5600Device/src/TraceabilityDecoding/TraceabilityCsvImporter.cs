/*
 * Parses one comma-separated traceability line into a traceability file object by moving a column
 * index i from left to right. Columns the object does not keep are skipped by incrementing i, so
 * every branch must advance i by exactly the number of columns it covers, or every later field
 * shifts. Repeated groups have a fixed width: nine cutting hall/country pairs, five fattening
 * countries and three breeds, with an empty column marking an unused slot. A failure in most
 * fields marks the object as corrupted and records the index reached, while a few optional
 * integers are simply left unset when they fail.
 */
using System;
using System.Linq;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using System.Globalization;
using Dps5600Printing;

namespace TraceabilityDecoding
{
    internal sealed class TraceabilityCsvImporter : Dps5600FormatJob
    {

        public TraceabilityCsvImporter(YapDigiAbstractDevice device)
            : base(device)
        {

        }

        public override YapDigiAbstractFile ProcessJob(string input)
        {
            YapDigiTraceabilityFile file = new YapDigiTraceabilityFile();

            int i = 0;

            string[] pole = YapCSVKontroler.Interpretuj(input, ',').ToArray();
            
            try
            {
                //[OBLIGATORNÍ] Datum a čas operace
                i++;

                //Rezervováno
                i++;

                //[OBLIGATORNÍ] Akce
                i++;

                //[OBLIGATORNÍ] Identifikátor
                file.Number = int.Parse(pole[i++]);

                //[POVINNÉ] Způsob, jakým je nakládáno se smazanými položkami
                i++;

                //[POVINNÉ] Číslo ganze (poznámka)
                file.LotNumber = pole[i++];

                //Číslo jatky
                try
                {
                    // Any exception here is swallowed and the property keeps its default. Because
                    // i already advanced in pole[i++], the following columns stay aligned; the
                    // other inner try blocks below work the same way.
                    file.Slaughterhouse = int.Parse(pole[i++]);
                }
                catch
                {

                }

                //[POVINNÉ] Země jatky
                try
                {
                    file.SlaughterCountry = int.Parse(pole[i++]);
                }
                catch
                {

                }

                //[POVINNÉ] Číslo chladírny masa
                for (int j = 0; j < 9; j++)
                {
                    // Each of the nine slots takes two columns, hall then country, covering
                    // indexes 8 to 25. An empty hall skips both columns. A filled hall needs a
                    // numeric country too, or int.Parse throws to the outer catch and the record
                    // is marked corrupted.
                    if (pole[i] != string.Empty)
                    {
                        file.CuttingHalls.Add(int.Parse(pole[i++]));
                        file.CuttingCountries.Add(int.Parse(pole[i++]));
                    }
                    else
                    {
                        // Skipping two columns lands i on the next pair's hall column, even though
                        // the country column is never inspected.
                        i += 2;
                    }
                }

                //[POVINNÉ] Země původu masa
                if (pole[i] != string.Empty)
                {
                    // Unlike the slaughterhouse fields, a non-numeric value here reaches the outer
                    // catch and marks the record corrupted.
                    file.CountryOfOrigin = int.Parse(pole[i++]);
                }
                else
                {
                    i++;
                }

                //[POVINNÉ] Země narození
                if (pole[i] != string.Empty)
                {
                    file.BornCountry = int.Parse(pole[i++]);
                }
                else
                {
                    i++;
                }

                // The five fattening countries sit at indexes 28 to 32, one column each. Empty
                // slots add nothing, so the list holds only the filled ones, in column order.
                for (int j = 0; j < 5; j++)
                {
                    if (pole[i] != string.Empty)
                    {
                        file.FattenCountries.Add(int.Parse(pole[i++]));
                    }
                    else
                    {
                        i++;
                    }
                }

                //[POVINNÉ] GTIN
                file.GTINNumber = pole[i++];

                //[POVINNÉ] Druh
                try
                {
                    // Kind, category and type are read from indexes 34, 35 and 36, right after
                    // GTIN at 33.
                    file.KindNumber = int.Parse(pole[i++]);
                }
                catch
                {

                }

                //[POVINNÉ] Kategorie
                try
                {
                    file.CategoryNumber = int.Parse(pole[i++]);
                }
                catch
                {

                }

                //[POVINNÉ] Typ
                try
                {
                    file.TypeNumber = int.Parse(pole[i++]);
                }
                catch
                {

                }

                //[NEPOVINNÉ] Plemeno
                for (int j = 0; j < 3; j++)
                {
                    if (pole[i] != string.Empty)
                    {
                        // Breeds come from indexes 37 to 39; as with the other groups, empty slots
                        // are dropped rather than stored as zero.
                        file.Breeds.Add(int.Parse(pole[i++]));
                    }
                    else
                    {
                        i++;
                    }
                }

                //Pohlaví
                i++;

                //[POVINNÉ] Skutečná hmotnost
                if (pole[i] != string.Empty)
                {
                    // Weight is read from index 41. The next column, 42, is skipped even though
                    // the exporter writes the same weight there.
                    file.Weight = int.Parse(pole[i++]);
                }
                else
                {
                    i++;
                }

                //Žádaná hmotnost
                i++;

                //[POVINNÉ] Doba konzumace
                if (pole[i] != string.Empty)
                {
                    // The column must hold exactly six digits in yyMMdd form, the format
                    // TraceabilityCsvExporter writes; any other form throws to the outer catch.
                    file.EatDate = DateTime.ParseExact(pole[i++], "yyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    i++;
                }

                //[OBLIGATORNÍ] Datum zmrazení
                i++;

                //Druh balení
                i++;

                //[NEPOVINNÉ] Referenční kód
                file.ReferenceCode = pole[i++];
            }
            catch (Exception ex)
            {
                file.IsCorrupted = true;
                // For a failure in pole[i++], i already points one past the failing column, so a
                // bad identifier at index 3 is reported as "i: 4".
                file.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }

            // The object is returned even when corrupted; fields set before the failure keep their
            // values. Columns after the reference code at index 46 are not read.
            return file;
        }

    }
}
