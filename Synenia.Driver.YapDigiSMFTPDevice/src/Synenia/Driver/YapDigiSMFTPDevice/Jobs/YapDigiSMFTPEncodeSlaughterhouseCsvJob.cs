using System;
using System.IO;

using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs {
    /// <summary>
    ///  YapDigiDevice CSV encode job class for the Slaughterhouse file type.
    /// </summary>
    internal sealed class YapDigiSMFTPEncodeSlaughterhouseCsvJob : YapDigiSMFTPAbstractEncodeJob {
        #region Constructor

        /// <summary>
        ///  Creates a new instance of a YapDigiSMFTPEncodeSlaughterhouseCsvJob object.
        /// </summary>
        /// <param name="device">An instance of a YapAbstractDevice object.</param>
        public YapDigiSMFTPEncodeSlaughterhouseCsvJob(YapDigiAbstractDevice device)
            : base(device) {
        }

        #endregion

        #region Implementation of YapAbstractCvsEncodeJob

        /// <summary>
        ///  Processes the job.
        /// </summary>
        /// <param name="supportedFile">An instance of a YapAbstractFile object.</param>
        /// <param name="dataStream">The reference to the data stream.</param>
        /// <exception cref="ArgumentNullException"><paramref name="supportedFile"/> is null. -or- <paramref name="dataStream"/> is null.</exception>
        /// <exception cref="ArgumentException"><paramref name="supportedFile"/> must be of type YapDigiSlaughterhouseFile.</exception>
        /// <exception cref="IOException">Unknown device type!</exception>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream) {
            YapDigiSlaughterhouseFile file = supportedFile as YapDigiSlaughterhouseFile;
            string content = string.Empty;

            content += file.SlaughterhouseNumber + ",";                 // SLAUGHTER NO.
            // A true delete flag is written as 1 in this format.
            content += Convert.ToByte(file.FlagForDeleting) + ",";      // SELECT FLAG (Delete Flag)
            content += file.LinkedSlaughterhouseCountry + ",";          // OIE NO. (Linked slaughter.own country)

            // Slaughterhouse names are limited to 16 characters, counted after quotes are doubled.
            int maxCountChars = 16;
            string text = file.SlaughterhouseName.Text;
            // Quotes are doubled so the name stays one CSV field inside the surrounding quotes.
            text = text.Replace("\"", "\"\"");
            int countChars = text.Length;

            if (countChars > maxCountChars) {
                countChars = maxCountChars;
                if (text.Substring(0, countChars).Split('"').Length % 2 == 0) countChars--;
            }

            content += "\"";
            for (int i = 0; i < countChars; i++) {
                content += text[i];
                maxCountChars--;
            }
            // No trailing comma follows, so the name is the last field of the line.
            content += "\"";

            // Write into the raw data stream.
            StreamWriter writer = new StreamWriter(dataStream, this.CharacterEncoding);
            writer.WriteLine(content);
            writer.Flush();
        }
        #endregion
    }
}
