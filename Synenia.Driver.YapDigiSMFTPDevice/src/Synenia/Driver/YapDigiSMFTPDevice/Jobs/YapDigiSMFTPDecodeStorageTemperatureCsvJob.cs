using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs {
    /// <summary>
    ///  YapDigiDevice CSV decode job class for the StorageTemperature file type.
    /// </summary>
    internal sealed class YapDigiSMFTPDecodeStorageTemperatureCsvJob : YapDigiSMFTPAbstractDecodeCsvJob {
        #region Constructor

        /// <summary>
        ///  Creates a new instance of a YapDigiSMFTPDecodeStorageTemperatureCsvJob object..
        /// </summary>
        /// <param name="device">An instance of a YapAbstractDevice object.</param>
        public YapDigiSMFTPDecodeStorageTemperatureCsvJob(YapDigiAbstractDevice device)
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
            YapDigiStorageTemperatureFile file = new YapDigiStorageTemperatureFile();
            int i = 0;
            // Minus and plus 127 are the values kept when a limit's flag is off.
            int minValue = -127;
            int maxValue = 127;
            try {
                file.TemperatureNumber = int.Parse(fields[i++]);                        // Temperature Setting No.
                i++;

                // Flags and signs are parsed as integers and converted, so any non-zero value
                // counts as true.
                bool lowTemperatureFlag = Convert.ToBoolean(int.Parse(fields[i++]));    // LowTemperatureFalg
                bool lowTemperatureSign = Convert.ToBoolean(int.Parse(fields[i++]));    // LowTemperatureSign
                if (lowTemperatureFlag) {
                    // The magnitude is parsed with the invariant culture so a decimal point reads
                    // the same on any locale, then rounded to an integer.
                    minValue = Convert.ToInt32(double.Parse(fields[i++], System.Globalization.CultureInfo.InvariantCulture));   // LowTemperature (Number)
                    if (lowTemperatureSign) {
                        // The sign sits in its own column; for example sign 1 and magnitude 5 give
                        // -5.
                        minValue = -minValue;
                    }
                } else {
                    // With the flag off the value column is skipped and -127 is stored for the
                    // lower limit.
                    i++;
                }
                // The lower limit is always added first and the upper second, so index 0 is low
                // and 1 is high.
                file.TemperatureNames.Add(new YapDigiDeviceString(minValue.ToString(), YapFontSizeTypes.Size2));

                bool highTemperatureFlag = Convert.ToBoolean(int.Parse(fields[i++]));   // High Temperature Flag
                bool highTemperatureSign = Convert.ToBoolean(int.Parse(fields[i++]));   // High Temperature Sign
                if (highTemperatureFlag) {
                    maxValue = Convert.ToInt32(double.Parse(fields[i++], System.Globalization.CultureInfo.InvariantCulture));  // High Temperature (Number)
                    if (highTemperatureSign) {
                        maxValue = -maxValue;
                    }
                } else {
                    // With the flag off the value column is skipped and 127 is stored for the
                    // upper limit.
                    i++;
                }
                file.TemperatureNames.Add(new YapDigiDeviceString(maxValue.ToString(), YapFontSizeTypes.Size2));
            } catch (Exception ex) {
                file.IsCorrupted = true;
                // A failure after the lower limit was added leaves a list holding only that one
                // entry.
                file.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }

            return file;
        }
        #endregion
    }
}
