namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using Synenia.Driver.YapDigiDevice.YapDigiJobs;
    using Synenia.Driver.YapDigiFiles;
    using Synenia.Driver.YapDigiFiles.Enums;

    /// <summary>
    /// <see type="class">YapDigiDPSDecodeTotalItemJob</see>はファイル<see langword="class" />にした後、他のファイルに<see langword="overwrite" />されるデータです。<see type="class">YapDigiDPSDecodeTotalItemJob</see>は商品集計（外部集計）CSV を作ります。
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1703:ResourceStringsShouldBeSpelledCorrectly", MessageId = "csv", Justification = "Unknown.")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "csv", Justification = "Unknown.")]
    internal sealed class YapDigiDPSDecodeTotalItemJob : YapDigiDPSAbstractDecodeCsvJob
    {
        /// <summary>
        /// YapDigiDPSDevice インスタンスを初期化します。
        /// </summary>
        /// <param name="device">YapDigiDevice インスタンス</param>
        public YapDigiDPSDecodeTotalItemJob(YapDigiDevice.YapDigiAbstractDevice device)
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
            // A parse failure returns the partial file with IsCorrupted set instead of throwing.
            YapDigiTotalItemFile totalItemFile = new YapDigiTotalItemFile();

            int i = 0;
            try
            {
                // Form date（収計年月日）
                i++;

                // Form time（収計時刻）
                i++;

                // Machine number（装置台数）
                totalItemFile.MachineNumber = int.Parse(fields[i++]);

                // Category number（グループ番号）
                totalItemFile.GroupNumber = int.Parse(fields[i++]);

                // Plu number（商品番号）
                totalItemFile.PluNumber = int.Parse(fields[i++]);

                // Barcode format（EAN 形式）
                i++;

                // Barcode number（EAN コード）
                totalItemFile.Ean = fields[i++];

                // Barcode type（EAN 種類）
                totalItemFile.BarcodeType = (YapBarcodeFormatTypes)int.Parse(fields[i++]);

                // Filling time（集計時間）
                i++;

                // Unit price（単価）
                totalItemFile.Price = int.Parse(fields[i++]);

                // Unit price.0: Décimal unit price; 1: Entire unit price（間数フラグ）
                i++;

                // Number of unit（単位）
                i++;

                // This field is skipped without a label. It still has to be counted to keep the
                // later positions aligned.
                i++;

                // Number of total package（総個数）
                totalItemFile.NumberOfTotalPackage = int.Parse(fields[i++]);

                // Weight of total item（総重量）
                totalItemFile.TotalWeight = int.Parse(fields[i++]);

                // Amount of total item（総金額）
                totalItemFile.TotalPrice = int.Parse(fields[i++]);

                // Number of display money（1回金額表示処理単位）
                i++;

                // Integral minimum weight of display money（重量表示単位）
                i++;

                // Integral minimum weight of display money.2: Under tenth numbers round down;3: Under tenth numbers round up（重量端数処理方法）
                i++;

                // Integral minimum output money（金額表示単位）
                i++;

                // Integral minimum output money.2: Under tenth numbers round down;3: Under tenth numbers round up（金額端数処理方法）
                i++;

                // These three unlabelled fields are skipped only to keep ItemCategoryNumber at its
                // position.
                i++;

                i++;

                i++;

                // Category number（商品分類番号）
                totalItemFile.ItemCategoryNumber = int.Parse(fields[i++]);

                // Category text（商品分類名称）
                i++;

                // Additional data operation method（追加データ操作方法）
                // 0: Add; 1: Total; 2: Average; 3: Minimum; 4: Maximum（Average：平均）
                i++;

                // Saving method（保存方法）
                // 0: Strict without overall discount and mark down; 1: Less strict without overall discount and mark down; 2: Without mark down; 3: With all（Strict：厳密な）（Mark down：値引き）（Less strict：厳格ではない）（Without：～なしの）
                i++;
            }
            catch (Exception e)
            {
                // Values parsed before the failure stay in the file, so callers must check
                // IsCorrupted before using the totals.
                totalItemFile.IsCorrupted = true;
                totalItemFile.CorruptedInfo = "i: " + i + " - " + e;
            }

            return totalItemFile;
        }

        #endregion Methods
    }
}
