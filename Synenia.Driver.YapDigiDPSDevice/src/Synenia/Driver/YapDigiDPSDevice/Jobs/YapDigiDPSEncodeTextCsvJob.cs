/*
 * Writes one YapDigiTextFile as a single line. After the common header columns come exactly 18
 * font/text slots from TextNames. Each text has its quotes doubled and is cut to 100 characters,
 * and each missing slot is two empty fields. After the slots comes one "0" column for each text
 * entry, up to 18. The escaped text is assigned back through deviceString before it is measured
 * and written.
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
    /// <see type="class">YapDigiDPSEncodeTextCsvJob</see>は栄養表示他 DAT を作ります。
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1703:ResourceStringsShouldBeSpelledCorrectly", MessageId = "csv", Justification = "Unknown.")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "csv", Justification = "Unknown.")]
    internal sealed class YapDigiDPSEncodeTextCsvJob : YapDigiDPSAbstractEncodeJob
    {
        /// <summary>
        /// YapDigiDPSDevice インスタンスを初期化します。
        /// </summary>
        /// <param name="device">YapDigiDevice インスタンス</param>
        public YapDigiDPSEncodeTextCsvJob(YapDigiDevice.YapDigiAbstractDevice device)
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
            // If supportedFile is not a YapDigiTextFile, the cast gives null and the first member
            // access throws NullReferenceException.
            YapDigiTextFile textFile = supportedFile as YapDigiTextFile;
            string line = string.Empty;

            // Date
            line += System.DateTime.Now.ToString("yyyyMMdd") + ComaSeparator;

            // Time
            line += ComaSeparator;

            // Code
            line += "0" + ComaSeparator;

            // No.(1 - 99)
            line += textFile.TextNumber + ComaSeparator;

            // Del ON/OFF
            line += Convert.ToByte(textFile.FlagForDeleting) + ComaSeparator;

            // Text
            int textCount = textFile.TextNames.Count;
            // Exactly 18 slots are written, and any entries past index 17 are dropped.
            for (int i = 0; i < 18; i++)
            {
                if (i < textCount)
                {
                    int maximumLegthOfText = 100;

                    // 文章行製造年/装飾
                    CustomDataTypes.YapDigiDeviceString deviceString = textFile.TextNames[i];
                    // The escaped value replaces deviceString.Text, and both the measured length
                    // and the characters copied below come from that escaped text.
                    deviceString.Text = deviceString.Text.Replace("\"", "\"\"");
                    int textLength = deviceString.Text.Length;

                    // The escaped length is compared with a limit that starts at 100 for each
                    // slot. The cut does not keep a doubled quote pair together.
                    if (textLength > maximumLegthOfText)
                    {
                        // クッピング対応
                        textLength = maximumLegthOfText;
                    }

                    line += (int)GetFontSize(deviceString.FontSize) + ComaSeparator;
                    line += StringSeparator;
                    int j;
                    for (j = 0; j < textLength; j++)
                    {
                        line += deviceString.Text[j];
                        maximumLegthOfText--;
                    }

                    line += StringSeparator + ComaSeparator;
                }
                else
                {
                    line += ComaSeparator + ComaSeparator;
                }
            }

            // This writes min(Count, 18) "0" columns, so the line width depends on the number of
            // texts. For example, 5 texts append 5 "0" fields and 20 texts append 18.
            for (int i = 0; i < textFile.TextNames.Count && i < 18; i++)
            {
                line += "0" + ComaSeparator;
            }

            // Flush puts the line into dataStream. The writer is left undisposed, and disposing it
            // would also close the caller's stream.
            StreamWriter streamWriter = new StreamWriter(dataStream, this.CharacterEncoding);
            streamWriter.WriteLine(line);
            streamWriter.Flush();
        }

        #endregion Methods
    }
}
