using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs {
    /// <summary>
    ///  YapDigiDevice CSV decode job class for the ScrollSequence file type.
    /// </summary>
    internal sealed class YapDigiSMFTPDecodeScrollSequenceCsvJob : YapDigiSMFTPAbstractDecodeCsvJob {
        #region Constructor

        /// <summary>
        ///  Creates a new instance of a YapDigiSMFTPDecodeScrollSequenceCsvJob object.
        /// </summary>
        /// <param name="device">An instance of a YapDigiAbstractDevice object.</param>
        public YapDigiSMFTPDecodeScrollSequenceCsvJob(YapDigiAbstractDevice device)
            : base(device) {
        }

        #endregion

        #region Implementation of YapDigiAbstractDecodeCsvJob

        /// <summary>
        ///  Processes the job.
        /// </summary>
        /// <param name="fields">An array of strings where each element represents a value of the CSV file.</param>
        /// <returns>The YapDigiAbstractFile file object read by the device.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="fields"/> is null.</exception>
        /// <exception cref="FormatException">One of the arguments does not contain a valid double-precision floating-point number.</exception>
        public override YapDigiAbstractFile ProcessJob(string[] fields) {
            YapDigiScrollSequenceFile file = new YapDigiScrollSequenceFile();
            int i = 0;

            try {
                file.ScrollSequenceNumber = int.Parse(fields[i++]);     // SCROLL-No
                i++;                                                    // SCROLL-SEQ-COUNT

                // Exactly three scroll entries of four numeric columns each are read, twelve
                // columns after the header.
                Int32 countFields = 3;
                for (int j = 0; j < countFields; j++) {
                    YapDigiScrollText scrollText = new YapDigiScrollText();
                    // Every entry column must parse as an integer; a failure leaves the entries
                    // parsed so far in the list.
                    scrollText.MessageGroup = int.Parse(fields[i++]);   // SENTENCE-GROUP
                    scrollText.File = int.Parse(fields[i++]);           // FILE
                    scrollText.Scroll = int.Parse(fields[i++]);         // SCROLL
                    scrollText.Speed = int.Parse(fields[i++]);          // SPEED

                    file.ScrollTexts.Add(scrollText);
                }
            } catch (Exception ex) {
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }

            return file;
        }
        #endregion
    }
}
