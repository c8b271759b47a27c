using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs {
    /// <summary>
    ///  YapDigiDevice CSV decode job class for the ScrollingMessage file type.
    /// </summary>
    internal sealed class YapDigiSMFTPDecodeScrollingMessageCsvJob : YapDigiSMFTPAbstractDecodeCsvJob {
        #region Constructor

        /// <summary>
        ///  Creates a new instance of a YapDigiSMFTPDecodeScrollingMessageCsvJob object.
        /// </summary>
        /// <param name="device">An instance of a YapDigiAbstractDevice object.</param>
        public YapDigiSMFTPDecodeScrollingMessageCsvJob(YapDigiAbstractDevice device)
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
            YapDigiScrollingMessageFile file = new YapDigiScrollingMessageFile();
            int i = 0;

            try {
                file.ScrollMessageNumber = int.Parse(fields[i++]);  // SCROLL NUMBER
                // The message count column is skipped; the message text is taken as one field
                // whatever its length.
                i++;                                                // SCROLL MESSAGE COUNT
                file.ScrollMessageData = (fields[i++]);             // SCROLL MESSAGE DATA
            } catch (Exception ex) {
                // A failure keeps any number already parsed and records the failing column index
                // in the info text.
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }

            return file;
        }
        #endregion
    }
}
