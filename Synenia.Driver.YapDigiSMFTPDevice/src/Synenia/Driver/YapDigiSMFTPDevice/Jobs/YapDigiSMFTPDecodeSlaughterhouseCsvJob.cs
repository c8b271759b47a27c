using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs {
    /// <summary>
    ///  YapDigiDevice CSV decode job class for the Slaughterhouse file type.
    /// </summary>
    internal sealed class YapDigiSMFTPDecodeSlaughterhouseCsvJob : YapDigiSMFTPAbstractDecodeCsvJob {
        #region Constructor

        /// <summary>
        ///  Creates a new instance of a YapDigiSMFTPDecodeSlaughterhouseCsvJob object.
        /// </summary>
        /// <param name="device">An instance of a YapDigiAbstractDevice object.</param>
        public YapDigiSMFTPDecodeSlaughterhouseCsvJob(YapDigiAbstractDevice device)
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
            YapDigiSlaughterhouseFile file = new YapDigiSlaughterhouseFile();
            int i = 0;

            try {
                file.SlaughterhouseNumber = int.Parse(fields[i++]);                 // SLAUGHTER NO.
                // The select flag column is not kept; the country number follows it.
                i++;                                                                // SELECT FLAG

                file.LinkedSlaughterhouseCountry = int.Parse(fields[i++]);          // OIE NO.
                // The name is stored as read, with its font size left at the default of the string
                // object.
                file.SlaughterhouseName.Text = fields[i++];                         // SLAUGHTER NAME
            } catch (Exception e) {
                file.IsCorrupted = true;
                // On failure the fields parsed so far stay set and i tells which column broke.
                file.CorruptedInfo = "i: " + i.ToString() + " - " + e.ToString();
            }

            return file;
        }
        #endregion
    }
}
