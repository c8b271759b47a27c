/*
 * Writes one YapDigiShopNameFile as a single line. The line holds the common header columns, then
 * exactly 18 font/text slots. Names fill the slots in order, each with its quotes doubled and its
 * text cut to 100 characters. Any slot without a name is written as two empty fields, so the
 * column count is the same whatever the number of names.
 */
namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using Synenia.Driver.YapDigiDevice.YapDigiJobs;
    using Synenia.Driver.YapDigiFiles;
    using CustomDataTypes = Synenia.Driver.YapDigiFiles.CustomDataTypes;

    /// <summary>
    /// <see type="class">YapDigiDPSEncodeShopNameCsvJob</see>は商品名称 DAT を作ります。
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1703:ResourceStringsShouldBeSpelledCorrectly", MessageId = "csv", Justification = "Unknown.")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "csv", Justification = "Unknown.")]
    internal sealed class YapDigiDPSEncodeShopNameCsvJob : YapDigiDPSAbstractEncodeJob
    {
        /// <summary>
        /// YapDigiDPSDevice インスタンスを初期化します。
        /// </summary>
        /// <param name="device">YapDigiDevice インスタンス</param>
        public YapDigiDPSEncodeShopNameCsvJob(YapDigiDevice.YapDigiAbstractDevice device)
            : base(device)
        {
        }

        #region Methods (1)

        // Public Methods (1) 

        /// <summary>
        /// このデータを生産するためファイルから値を読みます。
        /// </summary>
        /// <param name="supportedFile">RAW データ</param>
        /// <param name="dataStream">ファイル <see langword="Stream" /></param>
        public override void ProcessJob(YapDigiFiles.YapDigiAbstractFile supportedFile, System.IO.Stream dataStream)
        {
            // If supportedFile is not a YapDigiShopNameFile, the cast gives null and the first
            // property access throws.
            YapDigiShopNameFile shopNameFile = supportedFile as YapDigiShopNameFile;
            string line = string.Empty;

            // Date
            line += System.DateTime.Now.ToString("yyyyMMdd") + ComaSeparator;

            // Time
            line += ComaSeparator;

            // Code
            line += "0" + ComaSeparator;

            // No.(1 - 99)
            line += shopNameFile.ShopNumber + ComaSeparator;

            // Del ON/OFF
            line += Convert.ToByte(shopNameFile.FlagForDeleting) + ComaSeparator;

            // Shop name
            int namesCount = shopNameFile.Names.Count;
            // The loop always runs 18 times. Names beyond the 18th are not written.
            for (int i = 0; i < 18; i++)
            {
                if (i < namesCount)
                {
                    // The limit is reset for every name, so each slot may hold up to 100
                    // characters.
                    int maximumLegthOfShopName = 100;

                    // 商品名設定
                    CustomDataTypes.YapDigiDeviceString deviceString = shopNameFile.Names[i];
                    // Quotes are doubled in a local copy, so the caller's Names entry keeps its text.
                    string shopName = deviceString.Text.Replace("\"", "\"\"");
                    int shopNameLength = shopName.Length;

                    // Length is counted in UTF-16 characters after escaping. Text longer than 100
                    // is cut with no check for a split quote pair.
                    if (shopNameLength > maximumLegthOfShopName)
                    {
                        // クッピング対応
                        shopNameLength = maximumLegthOfShopName;
                    }

                    // The font code comes first, then the quoted text, matching the pair order the
                    // decoder reads.
                    line += (int)GetFontSize(deviceString.FontSize) + ComaSeparator;
                    line += StringSeparator;
                    int j;
                    for (j = 0; j < shopNameLength; j++)
                    {
                        line += shopName[j];
                        maximumLegthOfShopName--;
                    }

                    line += StringSeparator + ComaSeparator;
                }
                else
                {
                    // An unused slot is written as two empty fields. For example, 3 names fill
                    // slots 0–2 and leave 15 such empty pairs.
                    line += ComaSeparator + ComaSeparator;
                }
            }

            // The line is flushed into dataStream. The writer is not disposed, so the caller's
            // stream is not closed by this method.
            StreamWriter streamWriter = new StreamWriter(dataStream, this.CharacterEncoding);
            streamWriter.WriteLine(line);
            streamWriter.Flush();
        }

        #endregion Methods
    }
}
