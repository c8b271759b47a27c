/*
 * Decodes one traceability CSV row into a YapDigiTraceabilityFile by moving a cursor i through
 * fixed column positions. Columns are consumed in strict order, including skipped ones, so every
 * later read depends on each earlier step advancing i by the right count. A parse or index error
 * marks the file corrupted, with the cursor position and the exception, and the method does not
 * throw.
 */
using System;
using System.Globalization;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    /// <summary>
    /// The <see cref="YapDigiDPSDecodeTraceabilityCsvJob"/> class. This class
    /// represents a input job for DPS device of decoding local data into
    /// supported file.
    /// </summary>
    /// <remarks>
    /// For decode traceability .CSV files. Construct the object and set all
    /// data into. After all data entered call the ProcessJob() method. The
    /// returned supported file has IsCorrupted flag. If file is not corrupted
    /// operation is success and can see the errors about.
    /// </remarks>
    internal sealed class YapDigiDPSDecodeTraceabilityCsvJob : YapDigiDPSAbstractDecodeCsvJob
    {
        public YapDigiDPSDecodeTraceabilityCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiTraceabilityFile traceabilityFile = new YapDigiTraceabilityFile();
            int i = 0;
            // When an exception escapes, i already points one past the failing column, because
            // int.Parse(fields[i++]) increments before parsing.
            try
            {
                // Columns 0 to 2 are skipped, so the first value read sits at index 3.
                i++; // DEL1
                i++; // DEL2
                i++; // DEL3
                traceabilityFile.Number = int.Parse(fields[i++]);
                i++; // Flag
                traceabilityFile.LotNumber = fields[i++];
                // These two reads swallow their own errors, but i++ runs before the parse, so the
                // cursor still advances and the property keeps its previous value.
                try { traceabilityFile.Slaughterhouse = int.Parse(fields[i++]); } catch { }
                try { traceabilityFile.SlaughterCountry = int.Parse(fields[i++]); } catch { }
                // Nine hall and country pairs fill 18 columns (8 to 25). An empty hall column
                // skips its pair without looking at the country. A filled hall with an empty
                // country throws on int.Parse, which marks the file corrupted.
                for (int j = 0; j < 9; j++)
                {
                    if (fields[i] != string.Empty)
                    {
                        traceabilityFile.CuttingHalls.Add(int.Parse(fields[i++]));
                        traceabilityFile.CuttingCountries.Add(int.Parse(fields[i++]));
                    }
                    else
                    {
                        i += 2;
                    }
                }
                // Origin and born country are optional single columns. An empty one leaves the
                // property unset and only moves the cursor.
                if (fields[i] != string.Empty)
                    traceabilityFile.CountryOfOrigin = int.Parse(fields[i++]);
                else
                    i++;
                if (fields[i] != string.Empty)
                    traceabilityFile.BornCountry = int.Parse(fields[i++]);
                else
                    i++;
                // Only non-empty fatten columns are added, so the list can hold fewer than five
                // entries and does not keep their column positions.
                for (int j = 0; j < 5; j++)
                {
                    if (fields[i] != string.Empty)
                    {
                        traceabilityFile.FattenCountries.Add(int.Parse(fields[i++]));
                    }
                    else
                    {
                        i++;
                    }
                }
                traceabilityFile.GTINNumber = fields[i++];
                try { traceabilityFile.KindNumber = int.Parse(fields[i++]); } catch { }
                try { traceabilityFile.CategoryNumber = int.Parse(fields[i++]); } catch { }
                try { traceabilityFile.TypeNumber = int.Parse(fields[i++]); } catch { }
                // Up to three breeds are read, with the same empty-column skip.
                for (int j = 0; j < 3; j++)
                {
                    if (fields[i] != string.Empty)
                        traceabilityFile.Breeds.Add(int.Parse(fields[i++]));
                    else
                        i++;
                }
                // Column 40 is stepped over without being read.
                i++; // BREED_SUM
                if (fields[i] != string.Empty)
                    traceabilityFile.Weight = int.Parse(fields[i++]);
                else
                    i++;
                // Column 42 is skipped; the encoder writes Weight into it as well.
                i++; // EAT_WEIGHT
                // The date uses a two-digit year with invariant culture; a value of any other
                // shape throws and marks the file corrupted.
                if (fields[i] != string.Empty)
                    traceabilityFile.EatDate = DateTime.ParseExact(fields[i++], "yyMMdd", CultureInfo.InvariantCulture);
                else
                    i++;
                i++; // OVER_EAT_DATE
                i++; // PACKED_DATE
                // With every earlier column present, the reference code sits at index 46; any
                // columns after it are ignored.
                traceabilityFile.ReferenceCode = fields[i++];
            }
            catch (Exception exception)
            {
                traceabilityFile.IsCorrupted = true;
                traceabilityFile.CorruptedInfo = "i: " + i + " - " + exception.ToString();
                return traceabilityFile;
            }
            return traceabilityFile;
        }
    }
}
