/*
 * Turns one split record into a YapDigiShopNameFile with a list of styled name lines. After the
 * shop number in column 3 and the skipped delete column, the fields come in pairs of font code and
 * text. Up to 18 pairs are read in order into Names. Read errors are caught, and the partly filled
 * object is returned marked as corrupted.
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
    /// <see type="class">YapDigiDPSDecodeShopNameCsvJob</see>はファイル<see langword="class" />にした後、他のファイルに<see langword="overwrite" />されるデータです。<see type="class">YapDigiDPSDecodeShopNameCsvJob</see>は商品名称 DAT を作ります。
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1703:ResourceStringsShouldBeSpelledCorrectly", MessageId = "csv", Justification = "Unknown.")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "csv", Justification = "Unknown.")]
    internal sealed class YapDigiDPSDecodeShopNameCsvJob : YapDigiDPSAbstractDecodeCsvJob
    {
        /// <summary>
        /// YapDigiDPSDevice インスタンスを初期化します。
        /// </summary>
        /// <param name="device">YapDigiDevice インスタンス</param>
        public YapDigiDPSDecodeShopNameCsvJob(YapDigiDevice.YapDigiAbstractDevice device)
            : base(device)
        {
        }

        #region Methods (1)

        /// <summary>
        /// このデータのフィールドを各ファイルのフィールドに渡します。
        /// </summary>
        /// <param name="fields">データのフィールド</param>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Unknown.")]
        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiShopNameFile shopNameFile = new YapDigiShopNameFile();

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
                shopNameFile.ShopNumber = int.Parse(fields[i++]);

                // Del ON/OFF
                i++;

                // Shop names
                for (byte j = 0; (j < 18) && ((fields[i] != "0") && (fields[i + 1] != string.Empty)); j++)
                {
                    // The loop condition peeks at the current pair before reading it. The loop
                    // stops after 18 pairs, at a pair whose font column is exactly "0", or at a
                    // pair whose text is empty. For example, with columns 5–8 as "1","A","0",""
                    // one name is read and the loop stops with i at 7. If the fields end before
                    // any such stop, the peek throws and the record is marked corrupted.
                    CustomDataTypes.YapDigiDeviceString deviceString = new CustomDataTypes.YapDigiDeviceString();
                    deviceString.FontSize = GetFontSize((Enums.YapDigiDPSFontSizeTypes)int.Parse(fields[i++]));
                    deviceString.Text = fields[i++];
                    shopNameFile.Names.Add(deviceString);
                }
            }
            catch (Exception e)
            {
                shopNameFile.IsCorrupted = true;
                // Names read before the failure stay in the list, and i points one past the column
                // that failed.
                shopNameFile.CorruptedInfo = "i: " + i + " - " + e;
            }

            // A file object is returned whether or not it is corrupted.
            return shopNameFile;
        }

        #endregion Methods
    }
}
