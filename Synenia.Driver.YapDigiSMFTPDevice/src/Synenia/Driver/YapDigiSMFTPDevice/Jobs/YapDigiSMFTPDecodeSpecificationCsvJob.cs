using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs {
    /// <summary>
    ///  YapDigiDevice CSV decode job class for the Specification file type.
    /// </summary>
    internal sealed class YapDigiSMFTPDecodeSpecificationCsvJob : YapDigiSMFTPAbstractDecodeCsvJob {
        #region Constructor

        /// <summary>
        ///  Creates a new instance of a YapDigiSMFTPDecodeSpecificationCsvJob object.
        /// </summary>
        /// <param name="device">An instance of a YapDigiAbstractDevice object.</param>
        public YapDigiSMFTPDecodeSpecificationCsvJob(YapDigiAbstractDevice device)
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
            YapDigiSpecificationFile file = new YapDigiSpecificationFile();
            int i = 0;

            try {
                YapDigiSpecificationField field = new YapDigiSpecificationField();

                // The specification number, a skipped read column and the value come in that
                // order.
                field.SpecificationNumber = int.Parse(fields[i++]);
                i++;
                // The value must parse as an unsigned 64-bit integer, so a negative or fractional
                // value marks the file corrupted.
                field.SpecificationValue = ulong.Parse(fields[i++]);

                file.SpecificationFields.Add(field);
            } catch (Exception ex) {
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }

            return file;
        }
        #endregion
    }
}
