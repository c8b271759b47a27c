/*
 * Writes one traceability record as a single CSV line in the column layout the traceability
 * decoder reads back: three header columns, number and delete flag, then lot, slaughter, cutting,
 * origin, fattening, product, breed, weight, date and reference columns, and five trailing empty
 * columns. Fixed-size groups are always written in full, with empty columns for missing or zero
 * entries, so column positions never shift. The line is built in memory and written once through a
 * StreamWriter that is flushed but not disposed.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    /// <summary>
    /// The <see cref="YapDigiDPSEncodeTraceabilityCsvJob"/> class. This class
    /// represents a output job for DPS device of encoding supported file into
    /// CSV data file.
    /// </summary>
    /// <remarks>
    /// For encode traceability .CSV files. Construct the object and call the
    /// ProcessJob() method. Data file created into desired stream by
    /// parameter.
    /// </remarks>
    internal sealed class YapDigiDPSEncodeTraceabilityCsvJob : YapDigiDPSAbstractEncodeJob
    {
        public YapDigiDPSEncodeTraceabilityCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            // Any other file type makes this cast null, so the first member access below throws.
            YapDigiTraceabilityFile traceabilityFile = supportedFile as YapDigiTraceabilityFile;
            string line = string.Empty;

            // The create date is today's local date; the decoder skips these three columns.
            line += DateTime.Now.ToString("yyyyMMdd") + ",";   // CREATE_DATE
            line += @",";                                      // DUMMY
            line += @"0,";                                     // DUMMY

            line += traceabilityFile.Number.ToString() + ",";  // TraceabilityNumber
            // Convert.ToByte turns the flag into 1 for true and 0 for false.
            line += Convert.ToByte(traceabilityFile.FlagForDeleting).ToString() + ","; // Flag
            // The lot number keeps at most its first 20 characters and is written without quotes
            // or escaping.
            int maxLength = 20;
            string text = traceabilityFile.LotNumber;
            int textLength = text.Length;
            if (textLength > maxLength)
                textLength = maxLength;
            for (int i = 0; i < textLength; i++)
            {
                line += text[i].ToString(); // Lot Number
                maxLength--;
            }
            line += @",";
            line += traceabilityFile.Slaughterhouse.ToString() + ",";
            line += traceabilityFile.SlaughterCountry.ToString() + ",";
            // All nine pairs are always emitted. A pair is written only when it is inside the list
            // and both values are non-zero; otherwise two empty columns are written. For example,
            // hall 12 with country 0 becomes ",,". Country entries are indexed by the hall count.
            int size = traceabilityFile.CuttingHalls.Count;
            for (int i = 0; i < 9; i++)
            {
                if (i < size && traceabilityFile.CuttingHalls[i] != 0 && traceabilityFile.CuttingCountries[i] != 0)
                {
                    line += traceabilityFile.CuttingHalls[i].ToString() + ",";
                    line += traceabilityFile.CuttingCountries[i].ToString() + ",";
                }
                else
                    line += @",,";
            }
            // Zero or negative values become an empty column, which the decoder leaves unset.
            if (traceabilityFile.CountryOfOrigin > 0)
                line += traceabilityFile.CountryOfOrigin.ToString() + ",";
            else
                line += @",";
            if (traceabilityFile.BornCountry > 0)
                line += traceabilityFile.BornCountry.ToString() + ",";
            else
                line += @",";
            // Five fatten slots are always written; zero entries and slots past the list's end are
            // empty.
            size = traceabilityFile.FattenCountries.Count;
            for (int i = 0; i < 5; i++)
            {
                if (i < size && traceabilityFile.FattenCountries[i] != 0)
                    line += traceabilityFile.FattenCountries[i].ToString() + ",";
                else
                    line += @",";
            }
            // The GTIN string is written as it is, with no length limit.
            line += traceabilityFile.GTINNumber + ",";
            line += traceabilityFile.KindNumber.ToString() + ",";
            line += traceabilityFile.CategoryNumber.ToString() + ",";
            line += traceabilityFile.TypeNumber.ToString() + ",";
            size = traceabilityFile.Breeds.Count;
            for (int i = 0; i < 3; i++)
            {
                if (i < size && traceabilityFile.Breeds[i] != 0)
                    line += traceabilityFile.Breeds[i].ToString() + ",";
                else
                    line += @",";
            }
            // Empty column 40 is the breed-sum slot, which the decoder skips.
            line += @",";
            // Weight fills both column 41 and column 42; the decoder reads only the first.
            line += traceabilityFile.Weight.ToString() + ",";
            line += traceabilityFile.Weight.ToString() + ",";
            // DateTime.MinValue means no date. The date is written in yyMMdd into column 43 and
            // again into column 44, which the decoder skips.
            if (traceabilityFile.EatDate != DateTime.MinValue)
                line += traceabilityFile.EatDate.ToString("yyMMdd") + ",";
            else
                line += @",";
            if (traceabilityFile.EatDate != DateTime.MinValue)
                line += traceabilityFile.EatDate.ToString("yyMMdd") + ",";
            else
                line += @",";
            // Column 45 is left empty.
            line += @",";
            // The reference code becomes column 46, truncated to 20 characters and unquoted like
            // the lot number.
            maxLength = 20;
            text = traceabilityFile.ReferenceCode;
            textLength = text.Length;
            if (textLength > maxLength)
                textLength = maxLength;
            for (int i = 0; i < textLength; i++)
            {
                line += text[i].ToString(); // Reference Code
                maxLength--;
            }
            // Five trailing empty columns complete the row.
            line += @",";
            line += @",";
            line += @",";
            line += @",";
            line += @",";

            // The writer uses the base class's CharacterEncoding. Flush pushes the line into
            // dataStream, and WriteLine appends the line terminator.
            StreamWriter streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            streamWriter.WriteLine(line);
            streamWriter.Flush();
            return;
        }
    }
}
