/*
 * Writes one YapDigiSlaughterhouseFile as a single comma-separated line. The columns are: today's
 * date, an empty time, code "0", the slaughterhouse number, the delete flag, the linked country
 * number, the font code and the quoted name. The name's quotes are doubled, and the escaped text
 * is cut to 100 characters. The column order is the same one the matching decoder reads.
 */
namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using Synenia.Driver.YapDigiDevice.YapDigiJobs;
    using Synenia.Driver.YapDigiFiles;

    /// <summary>
    /// <see type="class">YapDigiDPSEncodeSlaughterhouseCsvJob</see>は屠場 DAT を作ります。
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1703:ResourceStringsShouldBeSpelledCorrectly", MessageId = "csv", Justification = "Unknown.")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "csv", Justification = "Unknown.")]
    internal sealed class YapDigiDPSEncodeSlaughterhouseCsvJob : YapDigiDPSAbstractEncodeJob
    {
        /// <summary>
        /// YapDigiDPSDevice インスタンスを初期化します。
        /// </summary>
        /// <param name="device">YapDigiDevice インスタンス</param>
        public YapDigiDPSEncodeSlaughterhouseCsvJob(YapDigiDevice.YapDigiAbstractDevice device)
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
            // The cast gives null for any other file type, and the first member access then throws
            // NullReferenceException.
            YapDigiSlaughterhouseFile slaughterhouseFile = supportedFile as YapDigiSlaughterhouseFile;
            string line = string.Empty;

            // Date
            line += System.DateTime.Now.ToString("yyyyMMdd") + ComaSeparator;

            // Time
            line += ComaSeparator;

            // Code
            line += "0" + ComaSeparator;

            // No.(1 - 99)
            line += slaughterhouseFile.SlaughterhouseNumber + ComaSeparator;

            // Del ON/OFF
            line += Convert.ToByte(slaughterhouseFile.FlagForDeleting) + ComaSeparator;

            // Linked slaughterhouse country number
            line += slaughterhouseFile.LinkedSlaughterhouseCountry + ComaSeparator;

            // Slaughterhouse name
            line += (int)GetFontSize(slaughterhouseFile.SlaughterhouseName.FontSize) + ComaSeparator;
            // The 100-character limit counts the escaped text, so each doubled quote takes two
            // characters of the budget.
            int maximumLegthOfSlaughterhouseName = 100;
            string slaughterhouseName = slaughterhouseFile.SlaughterhouseName.Text;
            slaughterhouseName = slaughterhouseName.Replace("\"", "\"\"");
            int slaughterhouseNameLength = slaughterhouseName.Length;
            // Only the length is cut here. A quote pair that straddles the 100th character is not
            // kept together.
            if (slaughterhouseNameLength > maximumLegthOfSlaughterhouseName)
            {
                // クッピング対応
                slaughterhouseNameLength = maximumLegthOfSlaughterhouseName;
            }

            // The name is enclosed in StringSeparator marks and followed by a final separator.
            line += StringSeparator;
            int j;
            for (j = 0; j < slaughterhouseNameLength; j++)
            {
                line += slaughterhouseName[j];
                maximumLegthOfSlaughterhouseName--;
            }

            line += StringSeparator + ComaSeparator;

            // Flush writes the line into dataStream. The writer is not disposed, which leaves the
            // stream open for the caller.
            StreamWriter streamWriter = new StreamWriter(dataStream, this.CharacterEncoding);
            streamWriter.WriteLine(line);
            streamWriter.Flush();
        }

        #endregion Methods
    }
}
