/*
 * Writes one YapDigiSystemFile as a single comma-separated line. The line starts with today's
 * date, an empty time, code "0", a fixed record number "1" and the delete flag. Then come the
 * year, month, day, hour, minute and second of SystemDateTime, each as a separate column. The
 * parts are plain integers with no zero padding, so a month of March is written as "3".
 */
namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using Synenia.Driver.YapDigiDevice.YapDigiJobs;
    using Synenia.Driver.YapDigiFiles;

    /// <summary>
    /// <see type="class">YapDigiDPSEncodeSystemFileCsvJob</see>はシスト DAT を作ります。
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1703:ResourceStringsShouldBeSpelledCorrectly", MessageId = "csv", Justification = "Unknown.")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "csv", Justification = "Unknown.")]
    internal sealed class YapDigiDPSEncodeSystemFileCsvJob : YapDigiDPSAbstractEncodeJob
    {
        /// <summary>
        /// YapDigiDPSDevice インスタンスを初期化します。
        /// </summary>
        /// <param name="device">YapDigiDevice インスタンス</param>
        public YapDigiDPSEncodeSystemFileCsvJob(YapDigiDevice.YapDigiAbstractDevice device)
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
            // The cast gives null for any other file type, and the first property read then
            // throws.
            YapDigiSystemFile systemFile = supportedFile as YapDigiSystemFile;
            // The leading date column is taken from this machine's clock at write time. The device
            // time written later comes from SystemDateTime.
            string line = string.Empty;

            // Date
            line += System.DateTime.Now.ToString("yyyyMMdd") + ComaSeparator;

            // Time
            line += ComaSeparator;

            // Code
            line += "0" + ComaSeparator;

            // No.(1 - 99)
            line += "1" + ComaSeparator;

            // Del ON/OFF
            line += Convert.ToByte(systemFile.FlagForDeleting) + ComaSeparator;

            // Year
            line += systemFile.SystemDateTime.Year + ComaSeparator;

            // Month
            line += systemFile.SystemDateTime.Month + ComaSeparator;

            // Day
            line += systemFile.SystemDateTime.Day + ComaSeparator;

            // Hour
            line += systemFile.SystemDateTime.Hour + ComaSeparator;

            // Minute
            line += systemFile.SystemDateTime.Minute + ComaSeparator;

            // Second
            line += systemFile.SystemDateTime.Second + ComaSeparator;

            // The writer is flushed and not disposed, which leaves the caller's stream open.
            StreamWriter streamWriter = new StreamWriter(dataStream, this.CharacterEncoding);
            streamWriter.WriteLine(line);
            streamWriter.Flush();
        }

        #endregion Methods
    }
}
