using System;
using System.IO;

using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs {
    /// <summary>
    ///  YapDigiDevice CSV encode job class for the ScrollingMessage file type.
    /// </summary>
    internal sealed class YapDigiSMFTPEncodeScrollingMessageCsvJob : YapDigiSMFTPAbstractEncodeJob {
        #region Constructor

        /// <summary>
        ///  Creates a new instance of a YapDigiSMFTPEncodeScrollingMessageCsvJob object.
        /// </summary>
        /// <param name="device">An instance of a YapAbstractDevice object.</param>
        public YapDigiSMFTPEncodeScrollingMessageCsvJob(YapDigiAbstractDevice device)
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
        /// <exception cref="ArgumentException"><paramref name="supportedFile"/> must be of type YapDigiScrollingMessageFile.</exception>
        /// <exception cref="IOException">Unknown device type!</exception>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream) {
            YapDigiScrollingMessageFile file = supportedFile as YapDigiScrollingMessageFile;
            string content = string.Empty;

            content += file.ScrollMessageNumber + ",";  // SCROLL NUMBER
            // A true delete flag is written as 1 here, unlike the name files which write 2.
            content += Convert.ToByte(file.FlagForDeleting) + ",";     // CHANGE FLAG

            int maxCountChars = 100;
            string text = file.ScrollMessageData;
            // Quotes are doubled for CSV first, so the 100-character cut counts the escaped text.
            text = text.Replace("\"", "\"\"");
            int countChars = text.Length;

            // Text longer than 100 characters is silently truncated; shorter text is written
            // whole.
            if (countChars > maxCountChars) {
                countChars = maxCountChars;
                if (text.Substring(0, countChars).Split('"').Length % 2 == 0) countChars--;
            }

            content += "\"";
            for (int i = 0; i < countChars; i++) {
                content += text[i];
                maxCountChars--;
            }
            content += "\"";
            // A trailing comma follows the quoted text, so the line ends with an empty field.
            content += ",";

            // Write into the raw data stream.
            StreamWriter writer = new StreamWriter(dataStream, this.CharacterEncoding);
            writer.WriteLine(content);
            writer.Flush();
        }
        #endregion
    }
}
