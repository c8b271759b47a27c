using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    /// <summary>
    /// The <see cref="YapDigiDPSEncodeTraceabilityBreedCsvJob"/> class. This
    /// class represents a output job for DPS device of encoding supported
    /// file into CSV data file.
    /// </summary>
    /// <remarks>
    /// For encode traceability breeds .CSV files. Construct the object and
    /// call the ProcessJob() method. Data file created into desired stream by
    /// parameter.
    /// </remarks>
    internal sealed class YapDigiDPSEncodeTraceabilityBreedCsvJob : YapDigiDPSAbstractEncodeJob
    {
        public YapDigiDPSEncodeTraceabilityBreedCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Writes one row in the same column order the breed decoder reads: date, two filler
        /// columns, code, flag, font size and quoted name.
        /// </summary>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiTraceabilityBreedFile breedFile = supportedFile as YapDigiTraceabilityBreedFile;
            string line = string.Empty;

            line += DateTime.Now.ToString("yyyyMMdd") + ","; // CREATE_DATE
            line += @",";                                    // DUMMY
            line += @"0,";                                   // DUMMY

            line += breedFile.BreedNumber.ToString() + ",";  // Breed Code
            // The delete flag goes out as 0 or 1.
            line += Convert.ToByte(breedFile.FlagForDeleting).ToString() + ","; // Flag
            line += ((int)GetFontSize(breedFile.BreedName.FontSize)).ToString() + ","; // Size
            int maxLength = 100;
            string text = breedFile.BreedName.Text;
            // Quotes are doubled before the cut, so a name can be cut between the two characters
            // of a doubled quote.
            text = text.Replace("\"", "\"\""); // escape characters properly
            int textLength = text.Length;
            // The name is capped at 100 characters after escaping; the counter in the loop below
            // does not change the cut.
            if (textLength > maxLength)
                textLength = maxLength;
            if (text.Substring(0, textLength).Split('"').Length % 2 == 0)
                textLength--;
            line += "\"";
            for (int i = 0; i < textLength; i++)
            {
                line += text[i].ToString(); // Name
                maxLength--;
            }
            line += "\",";

            // The writer is flushed but not disposed, so the caller's stream stays open.
            StreamWriter streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            streamWriter.WriteLine(line);
            streamWriter.Flush();
            return;
        }
    }
}
