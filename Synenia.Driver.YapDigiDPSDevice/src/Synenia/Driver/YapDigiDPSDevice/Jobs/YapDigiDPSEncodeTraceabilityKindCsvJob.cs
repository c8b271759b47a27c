using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    /// <summary>
    /// The <see cref="YapDigiDPSEncodeTraceabilityKindCsvJob"/> class. This
    /// class represents a output job for DPS device of encoding supported
    /// file into CSV data file.
    /// </summary>
    /// <remarks>
    /// For encode traceability kinds .CSV files. Construct the object and
    /// call the ProcessJob() method. Data file created into desired stream by
    /// parameter.
    /// </remarks>
    internal sealed class YapDigiDPSEncodeTraceabilityKindCsvJob : YapDigiDPSAbstractEncodeJob
    {
        public YapDigiDPSEncodeTraceabilityKindCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Writes one kind row in the layout the kind decoder reads: date, two fillers, code, flag,
        /// size and quoted name.
        /// </summary>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiTraceabilityKindFile kindFile = supportedFile as YapDigiTraceabilityKindFile;
            string line = string.Empty;

            line += DateTime.Now.ToString("yyyyMMdd") + ","; // CREATE_DATE
            line += @",";                                    // DUMMY
            line += @"0,";                                   // DUMMY

            line += kindFile.KindNumber.ToString() + ",";    // Kind Code
            line += Convert.ToByte(kindFile.FlagForDeleting).ToString() + ","; // Flag
            line += ((int)GetFontSize(kindFile.KindName.FontSize)).ToString() + ","; // Size
            int maxLength = 100;
            string text = kindFile.KindName.Text;
            // Quotes are doubled so that a quote in the name does not end the quoted field early.
            text = text.Replace("\"", "\"\""); // escape characters properly
            int textLength = text.Length;
            // The escaped name is capped at 100 characters.
            if (textLength > maxLength)
                textLength = maxLength;
            line += "\"";
            for (int i = 0; i < textLength; i++)
            {
                line += text[i].ToString(); // Name
                maxLength--;
            }
            line += "\",";

            // The writer is flushed, not disposed, so the stream stays open.
            StreamWriter streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            streamWriter.WriteLine(line);
            streamWriter.Flush();
            return;
        }
    }
}
