using System;
using System.IO;

using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs {
    /// <summary>
    ///  YapDigiDevice CSV encode job class for the StorageTemperature file type.
    /// </summary>
    internal sealed class YapDigiSMFTPEncodeStorageTemperatureCsvJob : YapDigiSMFTPAbstractEncodeJob {
        #region Constructor

        /// <summary>
        ///  Creates a new instance of a YapDigiSMFTPEncodeStorageTemperatureCsvJob object.
        /// </summary>
        /// <param name="device">An instance of a YapAbstractDevice object.</param>
        public YapDigiSMFTPEncodeStorageTemperatureCsvJob(YapDigiAbstractDevice device)
            : base(device) {
        }

        #endregion

        #region Implementation of YapAbstractJob

        /// <summary>
        ///  Processes the job.
        /// </summary>
        /// <param name="supportedFile">An instance of a YapAbstractFile object.</param>
        /// <param name="dataStream">The reference to the data stream.</param>
        /// <exception cref="ArgumentNullException"><paramref name="supportedFile"/> is null. -or- <paramref name="dataStream"/> is null.</exception>
        /// <exception cref="ArgumentException"><paramref name="supportedFile"/> must be of type YapDigiStorageTemperatureFile.</exception>
        /// <exception cref="IOException">Unknown device type!</exception>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream) {
            YapDigiStorageTemperatureFile file = supportedFile as YapDigiStorageTemperatureFile;
            string content = string.Empty;
            // Minus and plus 127 lie outside the accepted range, so unparsed limits are written as
            // off.
            int minValue = -127;
            int maxValue = 127;

            content += file.TemperatureNumber + ",";                    // Storage Temperature No.
            content += Convert.ToByte(file.FlagForDeleting) + ",";      // Delete Flag

            if (file.TemperatureNames.Count > 0) {
                try {
                    // A text that does not parse is ignored and the default keeps the limit off.
                    minValue = int.Parse(file.TemperatureNames[0].Text);
                } catch {
                }
            }
            // Only values from -125 to 125 are written as active; for example -4 writes flag 1,
            // sign 1 and value 4.
            if ((minValue > -126) && (minValue < 126)) {
                content += 1 + ",";                                     // 1:Low temperature on   
                if (minValue < 0) {
                    content += 1 + ",";                                 // 1:Low temperature sign (-)
                } else {
                    content += 0 + ",";                                 // 0:Low temperature sign (+)
                }
                // The magnitude is written without sign, since the sign has its own column.
                content += Math.Abs(minValue) + ",";                    // Low temperature
            } else {
                content += 0 + ",";                                     // 0:Low temperature off
                content += 0 + ",";                                     // Low temperature sign
                // An inactive limit writes zero as its value, not the default 127.
                content += 0 + ",";                                     // Low temperature 0 (Shouldn't be 127!)
            }

            if (file.TemperatureNames.Count > 1) {
                try {
                    maxValue = int.Parse(file.TemperatureNames[1].Text);
                } catch {
                }
            } else if (file.TemperatureNames.Count > 0) {
                try {
                    maxValue = int.Parse(file.TemperatureNames[0].Text);
                } catch {
                }
            }
            // The upper limit uses the same -125 to 125 range as the lower one.
            if ((maxValue > -126) && (maxValue < 126)) {
                content += 1 + ",";                                     // 1:High temperature on
                if (maxValue < 0) {
                    content += 1 + ",";                                 // 1:High temperature sign (-)
                } else {
                    content += 0 + ",";                                 // 0:High temperature sign (+)
                }
                // No comma follows, so the high temperature is the last field of the line.
                content += Math.Abs(maxValue);                          // High temperature
            } else {
                content += 0 + ",";                                     // 0:High temperature off
                content += 0 + ",";                                     // High temperature sign
                content += 0;                                           // High temperature 0 (Shouldn't be 127!)
            }

            // Write into the raw data stream.
            StreamWriter writer = new StreamWriter(dataStream, this.CharacterEncoding);
            writer.WriteLine(content);
            writer.Flush();
        }
        #endregion
    }
}
