using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    /// <summary>
    /// The <see cref="YapDigiDPSEncodeTraceabilityCategoryCsvJob"/> class.
    /// This class represents a output job for DPS device of encoding
    /// supported file into CSV data file.
    /// </summary>
    /// <remarks>
    /// For encode traceability categories .CSV files. Construct the object
    /// and call the ProcessJob() method. Data file created into desired
    /// stream by parameter.
    /// </remarks>
    internal sealed class YapDigiDPSEncodeTraceabilityCategoryCsvJob : YapDigiDPSAbstractEncodeJob
    {
        public YapDigiDPSEncodeTraceabilityCategoryCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Writes one category row in the layout the category decoder reads, starting with today's
        /// date in yyyyMMdd.
        /// </summary>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiTraceabilityCategoryFile categoryFile = supportedFile as YapDigiTraceabilityCategoryFile;
            string line = string.Empty;

            line += DateTime.Now.ToString("yyyyMMdd") + ","; // CREATE_DATE
            line += @",";                                    // DUMMY
            line += @"0,";                                   // DUMMY

            line += categoryFile.CategoryNumber.ToString() + ","; // Category Code
            line += Convert.ToByte(categoryFile.FlagForDeleting).ToString() + ","; // Flag
            line += ((int)GetFontSize(categoryFile.CategoryName.FontSize)).ToString() + ","; // Size
            int maxLength = 100;
            string text = categoryFile.CategoryName.Text;
            // Doubling quotes keeps the quoted name one field when it holds quotes; the cap
            // applies to the escaped text.
            text = text.Replace("\"", "\"\""); // escape characters properly
            int textLength = text.Length;
            // Names longer than 100 characters after escaping are cut to 100.
            if (textLength > maxLength)
                textLength = maxLength;
            line += "\"";
            for (int i = 0; i < textLength; i++)
            {
                line += text[i].ToString(); // Name
                maxLength--;
            }
            line += "\",";

            // Flushed but not disposed, so the stream is left open for the caller.
            StreamWriter streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            streamWriter.WriteLine(line);
            streamWriter.Flush();
            return;
        }
    }
}
