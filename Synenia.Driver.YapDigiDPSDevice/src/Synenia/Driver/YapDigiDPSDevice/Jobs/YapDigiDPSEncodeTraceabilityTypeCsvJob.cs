using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    /// <summary>
    /// The <see cref="YapDigiDPSEncodeTraceabilityTypeCsvJob"/> class. This
    /// class represents a output job for DPS device of encoding supported
    /// file into CSV data file.
    /// </summary>
    /// <remarks>
    /// For encode traceability types .CSV files. Construct the object and
    /// call the ProcessJob() method. Data file created into desired stream by
    /// parameter.
    /// </remarks>
    internal sealed class YapDigiDPSEncodeTraceabilityTypeCsvJob : YapDigiDPSAbstractEncodeJob
    {
        public YapDigiDPSEncodeTraceabilityTypeCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Writes one type row in the layout the type decoder reads.
        /// </summary>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiTraceabilityTypeFile typeFile = supportedFile as YapDigiTraceabilityTypeFile;
            string line = string.Empty;

            line += DateTime.Now.ToString("yyyyMMdd") + ","; // CREATE_DATE
            line += @",";                                    // DUMMY
            line += @"0,";                                   // DUMMY

            line += typeFile.TypeNumber.ToString() + ",";    // Type Code
            line += Convert.ToByte(typeFile.FlagForDeleting).ToString() + ","; // Flag
            line += ((int)GetFontSize(typeFile.TypeName.FontSize)).ToString() + ","; // Size
            // Type names are capped at 60 characters, not the 100 used for the other name records.
            int maxLength = 60;
            string text = typeFile.TypeName.Text;
            // Quotes are doubled before the 60 character cut.
            text = text.Replace("\"", "\"\""); // escape characters properly
            int textLength = text.Length;
            if (textLength > maxLength)
                textLength = maxLength;
            line += "\"";
            for (int i = 0; i < textLength; i++)
            {
                line += text[i].ToString(); // Name
                maxLength--;
            }
            line += "\",";

            // Flushed but not disposed, leaving the stream open.
            StreamWriter streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            streamWriter.WriteLine(line);
            streamWriter.Flush();
            return;
        }
    }
}
