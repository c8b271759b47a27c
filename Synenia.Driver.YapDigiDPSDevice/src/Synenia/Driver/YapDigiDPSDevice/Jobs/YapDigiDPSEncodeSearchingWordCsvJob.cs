/*
 * Writes one YapDigiSearchingWordFile as a single comma-separated line on the given stream. The
 * columns are written in the same order the decoder reads them: today's date, an empty time, code
 * "0", the word number, the delete flag as a byte, the font code, and the quoted word text. Quotes
 * in the text are doubled and the result is cut to 24 characters.
 */
namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using Synenia.Driver.YapDigiDevice.YapDigiJobs;
    using Synenia.Driver.YapDigiFiles;

    /// <summary>
    /// <see type="class">YapDigiDPSEncodeSearchingWordCsvJob</see>は商品一括 DAT を作ります。
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1703:ResourceStringsShouldBeSpelledCorrectly", MessageId = "csv", Justification = "Unknown.")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "csv", Justification = "Unknown.")]
    internal sealed class YapDigiDPSEncodeSearchingWordCsvJob : YapDigiDPSAbstractEncodeJob
    {
        /// <summary>
        /// YapDigiDPSDevice インスタンスを初期化します。
        /// </summary>
        /// <param name="device">YapDigiDevice インスタンス</param>
        public YapDigiDPSEncodeSearchingWordCsvJob(YapDigiDevice.YapDigiAbstractDevice device)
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
            // supportedFile must be a YapDigiSearchingWordFile. With "as", any other type gives
            // null, and the first property read throws NullReferenceException.
            YapDigiSearchingWordFile searchingWordFile = supportedFile as YapDigiSearchingWordFile;
            string line = string.Empty;

            // Date
            line += System.DateTime.Now.ToString("yyyyMMdd") + ComaSeparator;

            // Time
            line += ComaSeparator;

            // Code
            line += "0" + ComaSeparator;

            // No.(1 - 99)
            line += searchingWordFile.WordNumber + ComaSeparator;

            // Del ON/OFF
            line += Convert.ToByte(searchingWordFile.FlagForDeleting) + ComaSeparator;

            // Name
            line += (int)GetFontSize(searchingWordFile.WordName.FontSize) + ComaSeparator;
            // The 24-character limit applies to the escaped text, so each doubled quote uses two
            // of the 24.
            int maximumLegthOfWordName = 24;
            string wordName = searchingWordFile.WordName.Text;
            wordName = wordName.Replace("\"", "\"\"");
            int wordNameLength = wordName.Length;
            if (wordNameLength > maximumLegthOfWordName)
            {
                // クッピング対応
                wordNameLength = maximumLegthOfWordName;
                // Split('"') yields one more part than there are quotes, so an even part count
                // means the cut holds an odd number of quote characters. Because every quote was
                // doubled, that only happens when a pair is split at the cut. Example: 23 letters
                // plus one quote escape to 25 characters, and the first 24 end with a single
                // quote, so the length drops to 23.
                if (wordName.Substring(0, wordNameLength).Split('"').Length % 2 == 0)
                {
                    wordNameLength--;
                }
            }

            // The text goes between StringSeparator marks after the font column.
            line += StringSeparator;
            int j;
            for (j = 0; j < wordNameLength; j++)
            {
                line += wordName[j];
                maximumLegthOfWordName--;
            }

            line += StringSeparator + ComaSeparator;
            // Flush pushes the line into dataStream. The writer is left undisposed, and disposing
            // a StreamWriter would also close the stream the caller passed in.
            StreamWriter streamWriter = new StreamWriter(dataStream, this.CharacterEncoding);
            streamWriter.WriteLine(line);
            streamWriter.Flush();
        }

        #endregion Methods
    }
}
