using System;
using System.IO;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs {
    /// <summary>
    ///  YapDigiDevice CSV encode job class for the Specification file type.
    /// </summary>
    internal sealed class YapDigiSMFTPEncodeSpecificationCsvJob : YapDigiSMFTPAbstractEncodeJob {
        #region Constructor

        /// <summary>
        ///  Creates a new instance of a YapDigiSMFTPEncodeSpecificationCsvJob object.
        /// </summary>
        /// <param name="device">An instance of a YapDigiAbstractDevice object.</param>
        public YapDigiSMFTPEncodeSpecificationCsvJob(YapDigiAbstractDevice device)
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
        /// <exception cref="ArgumentException"><paramref name="supportedFile"/> must be of type YapDigiSpecificationFile.</exception>
        /// <exception cref="IOException">Unknown device type!</exception>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream) {
            YapDigiSpecificationFile file = supportedFile as YapDigiSpecificationFile;
            string content = string.Empty;

            for (int i = 0; i < file.SpecificationFields.Count; i++) {
                content += file.SpecificationFields[i].SpecificationNumber + ",";   // SPEC-No.
                // The delete flag is written in every line, so it applies to all fields in the
                // file.
                content += Convert.ToByte(file.FlagForDeleting) + ",";              // SPEC-READ
                // On the RM5800 every line, including the last, ends with CRLF, so WriteLine
                // leaves an empty line at the end.
                if (base.Device.DeviceType != "RM5800") {
                    // For other models the last line gets no CRLF, because WriteLine adds the
                    // ending itself.
                    if ((file.SpecificationFields.Count - 1) != i) {
                        content += file.SpecificationFields[i].SpecificationValue + ",\r\n";    // SPEC-VALUE
                    } else {
                        content += file.SpecificationFields[i].SpecificationValue + ",";        // SPEC-VALUE
                    }
                } else {
                    content += file.SpecificationFields[i].SpecificationValue + ",\r\n";        // SPEC-VALUE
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
