/*
 * Writes a traceability file as one comma-separated line in a fixed column layout. The row holds
 * header columns (date, empty, 0, number, deletion flag), the lot number, slaughter data, nine
 * cutting hall and country pairs, origin and birth countries, five fattening countries, product
 * numbers, three breeds, weight, dates and the reference code. Optional values leave their column
 * empty rather than dropping it, so every later column keeps its position.
 */
using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    /// <summary>
    /// Traceability CSV
    /// </summary>
    sealed class YapDigiDPS5600EncodeTraceabilityCsvJob : YapDigiDPS5600AbstractEncodeJob
    {
        public YapDigiDPS5600EncodeTraceabilityCsvJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiTraceabilityFile file = supportedFile as YapDigiTraceabilityFile;

            string dataRow = string.Empty;
            dataRow += System.DateTime.Now.ToString("yyyyMMdd") + ",";
            dataRow += ",";
            dataRow += "0,";
            dataRow += file.Number + ",";
            dataRow += System.Convert.ToByte(file.FlagForDeleting) + ",";


            // Only the first 20 characters of LotNumber are copied. LotNumber must not be null,
            // because its Length is read.
            int charToFill = 20;
            string stringCharField = file.LotNumber;
            int CharNumber = stringCharField.Length;
            if (CharNumber > charToFill)
            {
                CharNumber = charToFill;
            }

            for (int i = 0; i < CharNumber; i++)
            {
                dataRow += stringCharField[i];
                charToFill--;
            }
            dataRow += ",";

            dataRow += file.Slaughterhouse + ",";
            dataRow += file.SlaughterCountry + ",";

            int TotalCuttingHalls = file.CuttingHalls.Count;
            // This loop always writes 18 columns. A pair is written only when both the hall and
            // the country are nonzero; otherwise it becomes two empty columns. For example, halls
            // [12, 0] with countries [3, 5] give "12,3," followed by ",," for each of the other
            // eight slots. CuttingCountries is read at every index where CuttingHalls is nonzero,
            // so it needs an entry at each of those indexes.
            for (int i = 0; i < 9; ++i)
            {
                if (i < TotalCuttingHalls && file.CuttingHalls[i] != 0 && file.CuttingCountries[i] != 0)
                {
                    dataRow += file.CuttingHalls[i] + ",";
                    dataRow += file.CuttingCountries[i] + ",";
                }
                else
                {
                    dataRow += ",,";
                }
            }
            // A zero or negative country leaves the column empty.
            if (file.CountryOfOrigin > 0)
            {
                dataRow += file.CountryOfOrigin + ",";
            }
            else
            {
                dataRow += ",";
            }

            if (file.BornCountry > 0)
            {
                dataRow += file.BornCountry + ",";
            }
            else
            {
                dataRow += ",";
            }

            int TotalFatteningCountries = file.FattenCountries.Count;
            // Exactly five fattening columns are written; zero or missing entries stay empty.
            for (int i = 0; i < 5; ++i)
            {
                if (i < TotalFatteningCountries && file.FattenCountries[i] != 0)
                {
                    dataRow += file.FattenCountries[i] + ",";
                }
                else
                {
                    dataRow += ",";
                }
            }

            dataRow += file.GTINNumber + ",";

            dataRow += file.KindNumber + ",";
            dataRow += file.CategoryNumber + ",";
            dataRow += file.TypeNumber + ",";
            
            int TotalBreeds = file.Breeds.Count;
            // Exactly three breed columns are written, filled the same way.
            for (int i = 0; i < 3; ++i)
            {
                if (i < TotalBreeds && file.Breeds[i] != 0)
                {
                    dataRow += file.Breeds[i] + ",";
                }
                else
                {
                    dataRow += ",";
                }
            }
            
            dataRow += ",";

            // Weight fills two consecutive columns with the same value.
            dataRow +=  file.Weight + ",";
            dataRow += file.Weight + ",";

            // EatDate also fills two columns, written as yyMMdd. Both stay empty when it is
            // DateTime.MinValue, the default value of an unset DateTime.
            if (file.EatDate != DateTime.MinValue)
            {
                dataRow += file.EatDate.ToString("yyMMdd") + ",";
            }
            else
            {
                dataRow += ",";
            }

            if (file.EatDate != DateTime.MinValue)
            {
                dataRow += file.EatDate.ToString("yyMMdd") + ",";
            }
            else
            {
                dataRow += ",";
            }

            dataRow += ",";

            // ReferenceCode gets the same 20-character cut and the same non-null requirement as
            // the lot number.
            charToFill = 20;
            stringCharField = file.ReferenceCode;
            CharNumber = stringCharField.Length;
            if (CharNumber > charToFill)
            {
                CharNumber = charToFill;
            }

            for (int i = 0; i < CharNumber; i++)
            {
                dataRow += stringCharField[i];
                charToFill--;
            }
            // This comma closes the reference column. The next four add empty columns, so the row
            // ends with a comma.
            dataRow += ",";
            dataRow += ",";
            dataRow += ",";
            dataRow += ",";
            dataRow += ",";

            StreamWriter writer = new StreamWriter(dataStream, CharacterEncoding);
            writer.WriteLine(dataRow);
            writer.Flush();
        }
    }
}
