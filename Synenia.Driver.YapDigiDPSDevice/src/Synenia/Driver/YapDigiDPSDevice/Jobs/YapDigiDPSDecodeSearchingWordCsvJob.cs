/*
 * Turns one split record into a YapDigiSearchingWordFile. The date, time, code and delete columns
 * are skipped. The word number comes from column 3, and the word's font code and text come from
 * columns 5 and 6. Any exception while reading is caught, and the partly filled file is returned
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
    /// <see type="class">YapDigiDPSDecodeSearchingWordCsvJob</see>はファイル<see langword="class" />にした後、他のファイルに<see langword="overwrite" />されるデータです。<see type="class">YapDigiDPSDecodeSearchingWordCsvJob</see>は商品一括 DAT を作ります。
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1703:ResourceStringsShouldBeSpelledCorrectly", MessageId = "csv", Justification = "Unknown.")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "csv", Justification = "Unknown.")]
    internal sealed class YapDigiDPSDecodeSearchingWordCsvJob : YapDigiDPSAbstractDecodeCsvJob
    {
        /// <summary>
        /// YapDigiDPSDevice インスタンスを初期化します。
        /// </summary>
        /// <param name="device">YapDigiDevice インスタンス</param>
        public YapDigiDPSDecodeSearchingWordCsvJob(YapDigiDevice.YapDigiAbstractDevice device)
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
            YapDigiSearchingWordFile searchingWordFile = new YapDigiSearchingWordFile();

            // One index walks the columns in order, and the catch block reports it.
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
                searchingWordFile.WordNumber = int.Parse(fields[i++]);

                // Del ON/OFF
                i++;

                // Word Name
                CustomDataTypes.YapDigiDeviceString deviceString = new CustomDataTypes.YapDigiDeviceString();
                // Column 5 is an integer font code, cast to the DPS font enum and converted by
                // GetFontSize. A non-numeric value throws FormatException before WordName is set,
                // so WordName keeps whatever the new file object started with.
                deviceString.FontSize = GetFontSize((Enums.YapDigiDPSFontSizeTypes)int.Parse(fields[i++]));
                deviceString.Text = fields[i++];
                // The string is assigned only after both of its columns have been read.
                searchingWordFile.WordName = deviceString;
            }
            catch (Exception e)
            {
                searchingWordFile.IsCorrupted = true;
                // The index is already advanced past the bad column. A record with only four
                // fields fails reading column 5 and reports "i: 6".
                searchingWordFile.CorruptedInfo = "i: " + i + " - " + e;
            }

            // The file object is returned on success and on failure, and callers tell the two
            // apart by IsCorrupted.
            return searchingWordFile;
        }

        #endregion Methods
    }
}
