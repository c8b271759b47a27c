using System;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    /// <summary>
    /// The <see cref="YapDigiDPSEncodeTrayCsvJob"/> class. This class
    /// represents a output job for DPS device of encoding supported file into
    /// CSV data file.
    /// </summary>
    /// <remarks>
    /// For encode tray .CSV files. Construct the object and call the
    /// ProcessJob() method. Data file created into desired stream by
    /// parameter.
    /// </remarks>
    internal sealed class YapDigiDPSEncodeTrayCsvJob : YapDigiDPSAbstractEncodeJob
    {
        public YapDigiDPSEncodeTrayCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Writes one tray row in the column order the tray decoder reads.
        /// </summary>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            YapDigiTrayFile trayFile = supportedFile as YapDigiTrayFile;
            string line = string.Empty;

            line += DateTime.Now.ToString("yyyyMMdd") + ","; // CREATE_DATE
            line += @",";                                    // DUMMY
            line += @"0,";                                   // DUMMY

            line += trayFile.TrayNumber.ToString() + ",";    // Tray Number
            line += Convert.ToByte(trayFile.FlagForDeleting).ToString() + ","; // Flag
            // The tray name is capped at 10 characters after quotes are doubled.
            int maxLength = 10;
            string text = trayFile.TrayName;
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
            line += trayFile.TrayTare.ToString() + ",";
            line += trayFile.WrapTare.ToString() + ",";
            // The POINT column is filled with the tray number; the decoder skips this column.
            line += trayFile.TrayNumber.ToString() + ",";
            // Optional
            line += ((int)trayFile.TrayType).ToString() + ",";
            line += trayFile.TrayWidth.ToString() + ",";
            line += trayFile.TrayDepth.ToString() + ",";
            line += trayFile.TrayHeight.ToString() + ",";
            line += ((int)trayFile.FilmLength).ToString() + ",";
            line += ((int)trayFile.FilmTension).ToString() + ",";
            // The last column has no trailing comma.
            line += ((int)trayFile.WrappingSpeed).ToString();

            // Flushed but not disposed, so the caller keeps the stream.
            StreamWriter streamWriter = new StreamWriter(dataStream, CharacterEncoding);
            streamWriter.WriteLine(line);
            streamWriter.Flush();
            return;
        }
    }
}
