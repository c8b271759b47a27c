/*
 * Turns one split record into a YapDigiStorageTemperatureFile. It reads the number from column 3,
 * skips the delete column, and then reads font-code/text pairs into TemperatureNames. At most 4
 * pairs are read. As in the other decode jobs, any failure is caught and the returned object is
 * flagged as corrupted with the failing index.
 */
namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Synenia.Driver.YapDigiDevice.YapDigiEnums;
    using Synenia.Driver.YapDigiDevice.YapDigiJobs;
    using Synenia.Driver.YapDigiFiles;
    using CustomDataTypes = Synenia.Driver.YapDigiFiles.CustomDataTypes;

    /// <summary>
    /// <see type="class">YapDigiDPSDecodeStorageTemperatureCsvJob</see>はファイル<see langword="class" />にした後、他のファイルに<see langword="overwrite" />されるデータです。<see type="class">YapDigiDPSDecodeStorageTemperatureCsvJob</see>は保管温度単 DAT を作ります。
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1703:ResourceStringsShouldBeSpelledCorrectly", MessageId = "csv", Justification = "Unknown.")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "csv", Justification = "Unknown.")]
    internal sealed class YapDigiDPSDecodeStorageTemperatureCsvJob : YapDigiDPSAbstractDecodeCsvJob
    {
        /// <summary>
        /// YapDigiDPSDevice インスタンスを初期化します。
        /// </summary>
        /// <param name="device">YapDigiDevice インスタンス</param>
        public YapDigiDPSDecodeStorageTemperatureCsvJob(YapDigiDevice.YapDigiAbstractDevice device)
            : base(device)
        {
        }

        #region Methods (1)

        /// <summary>
        /// このデータのフィールドを各ファイルのフィールドに渡します。
        /// </summary>
        /// <param name="fields">データのフィールド</param>
        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiStorageTemperatureFile storageTemperatureFile = new YapDigiStorageTemperatureFile();

            int i = 0;
            try
            {
                // Date
                i++;

                // Time
                i++;

                // Code
                i++;

                // No.(1 - 99)
                storageTemperatureFile.TemperatureNumber = int.Parse(fields[i++]);

                // Del ON/OFF
                i++;

                // Storage temperature
                for (byte j = 0; (j < 4) && ((fields[i] != "0") && (fields[i + 1] != string.Empty)); j++)
                {
                    // The cap here is 4 pairs, not 18. A pair with font "0" or empty text ends the
                    // list early. With pairs starting at column 5, the fourth pair uses columns 11
                    // and 12, and after it the loop exits on the count alone.
                    CustomDataTypes.YapDigiDeviceString deviceString = new CustomDataTypes.YapDigiDeviceString();
                    deviceString.FontSize = GetFontSize((Enums.YapDigiDPSFontSizeTypes)int.Parse(fields[i++]));
                    deviceString.Text = fields[i++];
                    storageTemperatureFile.TemperatureNames.Add(deviceString);
                }
            }
            catch (Exception e)
            {
                storageTemperatureFile.IsCorrupted = true;
                // i has already been incremented past the column that threw, and any temperature
                // lines read earlier are kept.
                storageTemperatureFile.CorruptedInfo = "i: " + i + " - " + e;
            }

            return storageTemperatureFile;
        }

        #endregion Methods
    }
}
