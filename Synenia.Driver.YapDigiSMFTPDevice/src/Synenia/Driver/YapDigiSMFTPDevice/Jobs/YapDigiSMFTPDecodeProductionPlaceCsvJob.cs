using System;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs {
    /// <summary>
    ///  YapDigiDevice CSV decode job class for the ProductionPlace file type.
    /// </summary>
    internal sealed class YapDigiSMFTPDecodeProductionPlaceCsvJob : YapDigiSMFTPAbstractDecodeCsvJob {
        #region Constructor

        /// <summary>
        ///  Creates a new instance of a YapDigiSMFTPDecodeProductionPlaceCsvJob object.
        /// </summary>
        /// <param name="device">An instance of a YapAbstractDevice object.</param>
        public YapDigiSMFTPDecodeProductionPlaceCsvJob(YapDigiAbstractDevice device)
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
            YapDigiProductionPlaceFile file = new YapDigiProductionPlaceFile();
            int i = 0;

            try {
                // Skip read only fields.
                file.PlaceNumber = int.Parse(fields[i++]);      // Place No.
                i++;                                            // ユーザーNo. (Always zero)
                i++;                                            // Line Count

                // Only one name line is read per record, so one CSV line maps to at most one place
                // name.
                Int32 countFields = 1;
                for (int j = 0; j < countFields; j++) {
                    // Skip empty fields.
                    if (fields[(i + 1)] != string.Empty) {
                        YapDigiDeviceString name = new YapDigiDeviceString();

                        name.FontSize = this.GetFontSize((YapDigiSMFTPFontSizeTypes)int.Parse(fields[i++]));
                        name.Text = fields[i++];

                        file.PlaceNames.Add(name);
                    } else {
                        // Both the font size and the text columns are stepped over, keeping i
                        // aligned with the column layout.
                        i += 2;
                    }
                }
            } catch(Exception ex) {
                // Any parse or index failure marks the file corrupted instead of throwing, and i
                // records which column failed.
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }

            return file;
        }
        #endregion
    }
}
