using System;
using System.IO;

using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs {
    /// <summary>
    ///  YapDigiDevice CSV encode job class for the ScrollSequence file type.
    /// </summary>
    internal sealed class YapDigiSMFTPEncodeScrollSequenceCsvJob : YapDigiSMFTPAbstractEncodeJob {
        #region Constructor

        /// <summary>
        ///  Creates a new instance of a YapDigiSMFTPEncodeScrollSequenceCsvJob object.
        /// </summary>
        /// <param name="device">An instance of a YapAbstractDevice object.</param>
        public YapDigiSMFTPEncodeScrollSequenceCsvJob(YapDigiAbstractDevice device)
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
        /// <exception cref="ArgumentException"><paramref name="supportedFile"/> must be of type YapDigiScrollSequenceFile.</exception>
        /// <exception cref="IOException">Unknown device type!</exception>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream) {
            YapDigiScrollSequenceFile file = supportedFile as YapDigiScrollSequenceFile;
            string content = string.Empty;

            content += file.ScrollSequenceNumber + ",";                 // SCROLL NUMBER
            content += Convert.ToByte(file.FlagForDeleting) + ",";      // CHANGE FLAG

            // An empty list writes only number and flag; any non-empty list must hold at least
            // three entries.
            if (file.ScrollTexts.Count > 0) {
                // Exactly three entries are written, matching the three the decoder reads; entries
                // past the third are ignored.
                for (int i = 0; i < 3; i++) {
                    content += file.ScrollTexts[i].MessageGroup + ",";  // SENTENCE-GROUP
                    content += file.ScrollTexts[i].File + ",";          // FILE
                    content += file.ScrollTexts[i].Scroll + ",";        // SCROLL
                    // Each entry ends with a comma, so a full line ends with a trailing comma.
                    content += file.ScrollTexts[i].Speed + ",";         // SPEED
                }
            }

            // Write into the raw data stream.
            StreamWriter writer = new StreamWriter(dataStream, this.CharacterEncoding);
            writer.WriteLine(content);
            writer.Flush();
        }
        #endregion
    }
}
