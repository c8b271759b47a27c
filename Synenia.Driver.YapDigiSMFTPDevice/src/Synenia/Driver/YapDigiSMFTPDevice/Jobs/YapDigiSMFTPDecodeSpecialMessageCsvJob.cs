using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs {
    /// <summary>
    ///  YapDigiDevice CSV decode job class for the SpecialMessage file type.
    /// </summary>
    internal sealed class YapDigiSMFTPDecodeSpecialMessageCsvJob : YapDigiSMFTPAbstractDecodeCsvJob {
        #region Constructor

        /// <summary>
        ///  Creates a new instance of a YapDigiSMFTPDecodeSpecialMessageCsvJob object.
        /// </summary>
        /// <param name="device">An instance of a YapAbstractDevice object.</param>
        public YapDigiSMFTPDecodeSpecialMessageCsvJob(YapDigiAbstractDevice device)
            : base(device) {
        }

        #endregion

        #region Implementation of YapAbstractDecodeCsvJob

        /// <summary>
        ///  Processes the job.
        /// </summary>
        /// <param name="fields">An array of strings where each element represents a value of the CSV file.</param>
        /// <returns>The YapDigiAbstractFile file object read by the device.</returns>
        /// <exception cref="ArgumentNullException"><paramref name="fields"/> is null.</exception>
        /// <exception cref="FormatException">One of the arguments does not contain a valid double-precision floating-point number.</exception>
        public override YapDigiAbstractFile ProcessJob(string[] fields) {
            YapDigiSpecialMessageFile file = new YapDigiSpecialMessageFile();
            int i = 0;

            try {
                // Skip read only fields.
                file.SpecialMessageNumber = int.Parse(fields[i++]);      // Special Message No.
                // The user and line count columns are skipped so i reaches the font size column.
                i++;                                            // ユーザーNo. (Always zero)
                i++;                                            // Line Count

                Int32 countFields = 1;
                for (int j = 0; j < countFields; j++) {
                    // Skip empty fields.
                    if (fields[(i + 1)] != string.Empty) {
                        YapDigiDeviceString specialMessageName = new YapDigiDeviceString();

                        specialMessageName.FontSize = this.GetFontSize((YapDigiSMFTPFontSizeTypes)int.Parse(fields[i++]));
                        specialMessageName.Text = fields[i++];

                        // At most one message line is added per record, since the loop runs once.
                        file.SpecialMessageNames.Add(specialMessageName);
                    }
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
