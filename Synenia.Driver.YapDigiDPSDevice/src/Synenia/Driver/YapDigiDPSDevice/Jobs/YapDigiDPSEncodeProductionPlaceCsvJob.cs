namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using Synenia.Driver.YapDigiDevice.YapDigiJobs;
    using Synenia.Driver.YapDigiFiles;

    /// <summary>
    /// <see type="class">YapDigiDPSEncodeProductionPlaceCsvJob</see>は製造所 DAT を作ります。
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1703:ResourceStringsShouldBeSpelledCorrectly", MessageId = "csv", Justification = "Unknown.")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "csv", Justification = "Unknown.")]
    internal sealed class YapDigiDPSEncodeProductionPlaceCsvJob : YapDigiDPSAbstractEncodeJob
    {
        /// <summary>
        /// YapDigiDPSDevice インスタンスを初期化します。
        /// </summary>
        /// <param name="device">YapDigiDevice インスタンス</param>
        public YapDigiDPSEncodeProductionPlaceCsvJob(YapDigiDevice.YapDigiAbstractDevice device)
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
            // The as-cast gives null for any other file type, and the first member access on it
            // then throws.
            YapDigiProductionPlaceFile productionPlaceFile = supportedFile as YapDigiProductionPlaceFile;
            string line = string.Empty;

            // Date
            line += System.DateTime.Now.ToString("yyyyMMdd") + ComaSeparator;

            // Time
            line += ComaSeparator;

            // Code
            line += "0" + ComaSeparator;

            // No.(1 - 99)
            line += productionPlaceFile.PlaceNumber + ComaSeparator;

            // Del ON/OFF
            line += Convert.ToByte(productionPlaceFile.FlagForDeleting) + ComaSeparator;

            // Name
            line += (int)GetFontSize(productionPlaceFile.PlaceNames[0].FontSize) + ComaSeparator;
            // This is a shared budget for all joined names together, not a limit per name. Each
            // joining space and each copied character uses one unit.
            int maximumLegthOfPlaceName = 93;
            string placeName;
            int j;
            for (int i = 0; i < productionPlaceFile.PlaceNames.Count; i++)
            {
                // All PlaceNames go into one quoted field. The opening quote is written only
                // before the first name, and later names are joined with a space.
                if (i == 0)
                {
                    line += StringSeparator;
                }
                else
                {
                    line += " ";
                    maximumLegthOfPlaceName--;
                }

                // 製造所名設定
                placeName = productionPlaceFile.PlaceNames[i].Text;
                // Quotes are doubled before the length is measured, so the escape characters count
                // toward the 93. A cut at the limit is moved back so a doubled quote stays whole.
                placeName = placeName.Replace("\"", "\"\"");
                int placeNameLength = placeName.Length;

                // If an earlier name has used up the budget, this becomes zero or negative, and
                // the copy loop then writes nothing.
                if (placeNameLength > maximumLegthOfPlaceName)
                {
                    // クッピング対応
                    placeNameLength = maximumLegthOfPlaceName;
                    if (placeNameLength > 0 && placeName.Substring(0, placeNameLength).Split('"').Length % 2 == 0)
                    {
                        placeNameLength--;
                    }
                }

                for (j = 0; j < placeNameLength; j++)
                {
                    line += placeName[j];
                    maximumLegthOfPlaceName--;
                }
            }

            // The closing quote is written once, after every name.
            line += StringSeparator + ComaSeparator;

            // NOT USING: Memory type
            // NOT USING: Write place name
            // NOT USING: NOT FIXED: Memory type
            // NOT USING: NOT FIXED: Write place name
            line += ComaSeparator;

            // The writer is flushed and not disposed, so the caller's stream stays open for
            // further records.
            StreamWriter streamWriter = new StreamWriter(dataStream, this.CharacterEncoding);
            streamWriter.WriteLine(line);
            streamWriter.Flush();
        }

        #endregion Methods
    }
}
