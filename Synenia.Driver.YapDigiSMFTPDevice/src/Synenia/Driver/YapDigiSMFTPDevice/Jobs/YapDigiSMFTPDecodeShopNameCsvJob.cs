using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs {
    /// <summary>
    ///  YapDigiDevice CSV decode job class for the ShopName file type.
    /// </summary>
    internal sealed class YapDigiSMFTPDecodeShopNameCsvJob : YapDigiSMFTPAbstractDecodeCsvJob {
        #region Constructor

        /// <summary>
        ///  Creates a new instance of a YapDigiSMFTPDecodeShopNameCsvJob object..
        /// </summary>
        /// <param name="device">An instance of a YapAbstractDevice object.</param>
        public YapDigiSMFTPDecodeShopNameCsvJob(YapDigiAbstractDevice device)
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
            YapDigiShopNameFile file = new YapDigiShopNameFile();
            int i = 0;

            try {
                file.ShopNumber = int.Parse(fields[i++]);       // Shop No.
                i++;                                            // ユーザーNo. (Always zero)
                i++;                                            // Line Count

                // One name line per record is read, with font size and text taken as a pair.
                Int32 countFields = 1;
                for (int j = 0; j < countFields; j++) {
                    // Skip empty fields.
                    if (fields[(i + 1)] != string.Empty) {
                        YapDigiDeviceString name = new YapDigiDeviceString();

                        name.FontSize = this.GetFontSize((YapDigiSMFTPFontSizeTypes)int.Parse(fields[i++]));
                        name.Text = fields[i++];

                        file.Names.Add(name);
                    } else {
                        // Stepping past both columns keeps i on the column layout when no name is
                        // added.
                        i += 2;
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
