/*
 * Turns one split record into a YapDigiTextFile. After the text number in column 3 and the skipped
 * delete column, up to 18 font-code/text pairs are read into TextNames. The index is then moved
 * over 18 further columns without reading them. Exceptions are caught, and the file is returned
 * marked as corrupted.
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
    /// <see type="class">YapDigiDPSDecodeTextCsvJob</see>はファイル<see langword="class" />にした後、他のファイルに<see langword="overwrite" />されるデータです。<see type="class">YapDigiDPSDecodeTextCsvJob</see>は栄養表示他 DAT を作ります。
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1703:ResourceStringsShouldBeSpelledCorrectly", MessageId = "csv", Justification = "Unknown.")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "csv", Justification = "Unknown.")]
    internal sealed class YapDigiDPSDecodeTextCsvJob : YapDigiDPSAbstractDecodeCsvJob
    {
        /// <summary>
        /// YapDigiDPSDevice インスタンスを初期化します。
        /// </summary>
        /// <param name="device">YapDigiDevice インスタンス</param>
        public YapDigiDPSDecodeTextCsvJob(YapDigiDevice.YapDigiAbstractDevice device)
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
            YapDigiTextFile textFile = new YapDigiTextFile();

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
                textFile.TextNumber = int.Parse(fields[i++]);

                // Del ON/OFF
                i++;

                // Text
                for (byte j = 0; (j < 18) && ((fields[i] != "0") && (fields[i + 1] != string.Empty)); j++)
                {
                    // Each pass reads a pair. The loop stops after 18 pairs, or before a pair
                    // whose font column is exactly "0" or whose text is empty. If the fields end
                    // before a stop, the index check throws and the record is marked corrupted.
                    CustomDataTypes.YapDigiDeviceString deviceString = new CustomDataTypes.YapDigiDeviceString();
                    deviceString.FontSize = GetFontSize((Enums.YapDigiDPSFontSizeTypes)int.Parse(fields[i++]));
                    deviceString.Text = fields[i++];
                    textFile.TextNames.Add(deviceString);
                }

                // Name
                for (byte j = 0; j < 18; j++)
                {
                    // This only advances the index and never touches fields, so it cannot throw
                    // even if the record is shorter.
                    i++;
                }
            }
            catch (Exception e)
            {
                textFile.IsCorrupted = true;
                // Lines read before the error are kept, and i is one past the failing column.
                textFile.CorruptedInfo = "i: " + i + " - " + e;
            }

            return textFile;
        }

        #endregion Methods
    }
}
