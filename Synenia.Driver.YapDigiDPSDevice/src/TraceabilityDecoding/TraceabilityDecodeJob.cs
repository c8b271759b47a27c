/*
 * Parses one comma-separated traceability record into a YapDigiTraceabilityFile, walking the terms
 * with one index i in the order TraceabilityEncodeJob writes them. The order is: header, lot
 * number, slaughterhouse and slaughter country, nine cutting hall/country pairs, origin and born
 * countries, five fatten countries, GTIN, kind, category, type, three breeds, weight, consumption
 * date and reference code. Blank optional terms are stepped over, so later positions stay aligned.
 * A few integer fields ignore their own parse errors. Any other exception stops the walk and
 * returns the file marked corrupted.
 */
using System;
using System.Globalization;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;

namespace TraceabilityDecoding
{
    internal sealed class TraceabilityDecodeJob : YapDigiDPSAbstractDecodeJob
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TraceabilityDecodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override YapDigiAbstractFile ProcessJob(string data)
        {
            var result = new YapDigiTraceabilityFile();

            int i = 0;
            string[] terms = YapCSVKontroler.Interpretuj(data, ',').ToArray();

            try
            {
                ++i;
                ++i;
                ++i;

                // The fourth term is the record number; the three before it are header fields that
                // are not read.
                result.Number = int.Parse(terms[i++]);

                // Skips the deletion-flag term.
                ++i;

                // Oznaczenie partii
                result.LotNumber = terms[i++];
                // Rzeźnia
                try
                {
                    // If this term is empty or not numeric, Slaughterhouse keeps its default and
                    // parsing goes on. i was already advanced by terms[i++] before int.Parse
                    // threw, so the next field is still read from the right term.
                    result.Slaughterhouse = int.Parse(terms[i++]);
                }
                catch
                {                    
                }
                // Kraj uboju
                try
                {
                    result.SlaughterCountry = int.Parse(terms[i++]);
                }
                catch
                {
                }
                // Rozbina
                for (int j = 0; j < 9; j++)
                {
                    // Only the hall term is tested for emptiness. When it has a value, the country
                    // term must also parse, or the whole record is marked corrupted. Each pair
                    // uses two terms either way.
                    if (terms[i] != string.Empty)
                    {
                        result.CuttingHalls.Add(int.Parse(terms[i++]));
                        result.CuttingCountries.Add(int.Parse(terms[i++]));
                    }
                    else
                    {
                        i += 2;
                    }
                }
                // Kraj pochodzenia
                if (terms[i] != string.Empty)
                {
                    // An empty term leaves CountryOfOrigin at its default.
                    result.CountryOfOrigin = int.Parse(terms[i++]);
                }
                else
                {
                    ++i;
                }
                // Urodzony
                if (terms[i] != string.Empty)
                {
                    result.BornCountry = int.Parse(terms[i++]);
                }
                else
                {
                    ++i;
                }
                // Tuczony
                for (int j = 0; j < 5; j++)
                {
                    // Empty terms are skipped, so the list holds only the filled slots. For
                    // example, terms "",5,"","","" give a one-item list [5].
                    if (terms[i] != string.Empty)
                    {
                        result.FattenCountries.Add(int.Parse(terms[i++]));
                    }
                    else
                    {
                        ++i;
                    }
                }
                // Numer GTIN
                result.GTINNumber = terms[i++];
                // Gatunek
                try
                {
                    result.KindNumber = int.Parse(terms[i++]);
                }
                catch
                {
                }
                // Kategoria
                try
                {
                    result.CategoryNumber = int.Parse(terms[i++]);
                }
                catch
                {
                }
                // Typ
                try
                {
                    result.TypeNumber = int.Parse(terms[i++]);
                }
                catch
                {
                }            
                // Rasa
                for (int j = 0; j < 3; j++)
                {
                    // Up to three breeds; empty slots add nothing.
                    if (terms[i] != string.Empty)
                    {
                        result.Breeds.Add(int.Parse(terms[i++]));
                    }
                    else
                    {
                        ++i;
                    }
                }
                // Steps over the empty packaging field the encoder writes after the breeds.
                ++i;
                // Waga dokładna
                if (terms[i] != string.Empty) 
                {
                    // The first of the two weight terms is read; the second is skipped just below.
                    result.Weight = int.Parse(terms[i++]);
                }
                else
                { ++i; }
                
                ++i;
                // Data konsumpcji
                if (terms[i] != string.Empty)
                {
                    // The date must match yyMMdd exactly in the invariant culture. Anything else
                    // throws and marks the record corrupted.
                    result.EatDate = System.DateTime.ParseExact(terms[i++], "yyMMdd", System.Globalization.CultureInfo.InvariantCulture);
                }
                else
                {
                    ++i;
                }
                // Skips the repeated date term and the preparation-date term.
                ++i;
                ++i;
                // Niestandardowy kod
                result.ReferenceCode = terms[i++];
            }
            catch (System.Exception ex)
            {
                result.IsCorrupted = true;
                // Only errors outside the guarded integer fields reach this point.
                result.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }
            return result;
        }

    }
}
