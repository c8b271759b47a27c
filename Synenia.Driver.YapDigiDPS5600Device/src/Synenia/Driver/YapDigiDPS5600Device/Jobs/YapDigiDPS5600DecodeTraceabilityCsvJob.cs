/*
 * Decodes a traceability record into a YapDigiTraceabilityFile using a single cursor, i, over a
 * fixed 47-column layout that ends with ReferenceCode at index 46. Optional values are handled in
 * two ways. Single numbers are wrapped in try/catch, so a bad or empty value leaves the property
 * at its default. Repeated slots and some single values are checked against String.Empty, and only
 * non-empty entries are added to the lists. Any other failure marks the whole file corrupted.
 */
using System;
using System.Globalization;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    // CSV -> YapDigiTraceabilityFile
    internal sealed class YapDigiDPS5600DecodeTraceabilityCsvJob : YapDigiDPS5600AbstractDecodeCsvJob
    {
        public YapDigiDPS5600DecodeTraceabilityCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
            // Intentionally left blank
        }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiTraceabilityFile traceabilityFile = new YapDigiTraceabilityFile();
            int i = 0;
            try
            {
                i++; // CommunicationDate
                i++; // CommunicationTime
                i++; // TableDrv
                traceabilityFile.Number = Int32.Parse(fields[i++]);
                i++; // FlagForDeleting
                traceabilityFile.LotNumber = fields[i++];
                // Since i++ runs before Parse, the cursor has already moved past the column when
                // the inner catch swallows an error, so decoding stays aligned.
                try
                {
                    traceabilityFile.Slaughterhouse = Int32.Parse(fields[i++]);
                }
                catch
                {
                    // The field is empty, no worries.
                }
                try
                {
                    traceabilityFile.SlaughterCountry = Int32.Parse(fields[i++]);
                }
                catch
                {
                    // The field is empty, no worries.
                }
                // There are nine hall and country pairs at indices 8 to 25. Only the hall column
                // is tested. An empty hall skips both columns. A hall with an empty country makes
                // Parse throw to the outer catch, which marks the file corrupted after the hall
                // has already been added.
                for (int j = 0; j < 9; j++)
                {
                    if (fields[i] != String.Empty)
                    {
                        // The lists only hold filled slots, so list position does not match slot
                        // position. Filled slots 1 and 4, for example, become list entries 0 and
                        // 1.
                        traceabilityFile.CuttingHalls.Add(Int32.Parse(fields[i++])); // CuttingHallNumber
                        traceabilityFile.CuttingCountries.Add(Int32.Parse(fields[i++])); // CuttingCountryNumber
                    }
                    else
                    {
                        i += 2; // CuttingHallNumber and CuttingCountryNumber.
                    }
                }
                // This is an explicit empty check rather than try/catch. Non-empty text that is
                // not a number still throws and corrupts the whole record.
                if (fields[i] != String.Empty)
                {
                    traceabilityFile.CountryOfOrigin = Int32.Parse(fields[i++]);
                }
                else
                {
                    i++;
                }
                if (fields[i] != String.Empty)
                {
                    traceabilityFile.BornCountry = Int32.Parse(fields[i++]);
                }
                else
                {
                    i++;
                }
                // The five fattening-country slots occupy indices 28 to 32, and empty ones are
                // skipped without adding anything.
                for (int j = 0; j < 5; j++)
                {
                    if (fields[i] != String.Empty)
                    {
                        traceabilityFile.FattenCountries.Add(Int32.Parse(fields[i++]));
                    }
                    else
                    {
                        i++;
                    }
                }
                // GTINNumber is kept as raw text from index 33, so an empty column gives an empty
                // string.
                traceabilityFile.GTINNumber = fields[i++];
                try
                {
                    traceabilityFile.KindNumber = Int32.Parse(fields[i++]);
                }
                catch
                {
                    // The field is empty, no worries.
                }
                try
                {
                    traceabilityFile.CategoryNumber = Int32.Parse(fields[i++]);
                }
                catch
                {
                    // The field is empty, no worries.
                }
                try
                {
                    traceabilityFile.TypeNumber = Int32.Parse(fields[i++]);
                }
                catch
                {
                    // The field is empty, no worries.
                }
                // The three breed slots occupy indices 37 to 39, and only non-empty ones are
                // parsed into Breeds.
                for (int j = 0; j < 3; j++)
                {
                    if (fields[i] != String.Empty)
                    {
                        traceabilityFile.Breeds.Add(Int32.Parse(fields[i++]));
                    }
                    else
                    {
                        i++;
                    }
                }
                i++; // SliceSettingFlag
                if (fields[i] != String.Empty)
                {
                    traceabilityFile.Weight = Int32.Parse(fields[i++]);
                }
                else
                {
                    i++;
                }
                i++; // PackedDate
                if (fields[i] != String.Empty)
                {
                    // The two-digit year is expanded to a century by the invariant calendar's
                    // rules. Only exactly six digits are accepted.
                    traceabilityFile.EatDate = DateTime.ParseExact(fields[i++], "yyMMdd", CultureInfo.InvariantCulture);
                }
                else
                {
                    i++;
                }
                i++; // BeforeBornDate
                i++; // BeforeKillDate
                // ReferenceCode at index 46 is the last column read, so the record needs at least
                // 47 fields.
                traceabilityFile.ReferenceCode = fields[i++];
            }
            catch (Exception ex)
            {
                traceabilityFile.IsCorrupted = true;
                traceabilityFile.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }
            return traceabilityFile;
        }
    }
}
