/*
 * Writes one YapDigiSpecialMessageFile as a single line. After the common header columns come
 * exactly 18 font/text slots taken from SpecialMessageNames in order. Each slot's text has its
 * quotes doubled and is cut to 100 characters, and a slot with no message becomes two empty
 * fields. The line ends with two further empty fields, so its width does not depend on how many
 * messages there are.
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
    /// <see type="class">YapDigiDPSEncodeSpecialMessageCsvJob</see>は特売メッセージ DAT を作ります。
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1703:ResourceStringsShouldBeSpelledCorrectly", MessageId = "csv", Justification = "Unknown.")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "csv", Justification = "Unknown.")]
    internal sealed class YapDigiDPSEncodeSpecialMessageCsvJob : YapDigiDPSAbstractEncodeJob
    {
        /// <summary>
        /// YapDigiDPSDevice インスタンスを初期化します。
        /// </summary>
        /// <param name="device">YapDigiDevice インスタンス</param>
        public YapDigiDPSEncodeSpecialMessageCsvJob(YapDigiDevice.YapDigiAbstractDevice device)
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
            // Any file type other than YapDigiSpecialMessageFile yields null here, and the first
            // property read throws.
            YapDigiSpecialMessageFile specialMessageFile = supportedFile as YapDigiSpecialMessageFile;
            string line = string.Empty;

            // Date
            line += System.DateTime.Now.ToString("yyyyMMdd") + ComaSeparator;

            // Time
            line += ComaSeparator;

            // Code
            line += "0" + ComaSeparator;

            // No.(1 - 99)
            line += specialMessageFile.SpecialMessageNumber + ComaSeparator;

            // Del ON/OFF
            line += Convert.ToByte(specialMessageFile.FlagForDeleting) + ComaSeparator;

            // Decorations and other
            int specialMessageCount = specialMessageFile.SpecialMessageNames.Count;
            // Exactly 18 slots are written, the same cap the decoder uses. Entries past index 17
            // are dropped.
            for (int i = 0; i < 18; i++)
            {
                if (i < specialMessageCount)
                {
                    // The limit starts again at 100 for every slot.
                    int maximumLegthOfDecorationsAndOther = 100;

                    // 装飾その他設定
                    CustomDataTypes.YapDigiDeviceString deviceString = specialMessageFile.SpecialMessageNames[i];
                    // The escaped form is kept in a local copy; the caller's text is left as it is.
                    string deviceText = deviceString.Text.Replace("\"", "\"\"");
                    int decorationsAndOtherLength = deviceText.Length;

                    // The comparison uses the escaped length in UTF-16 characters. For example, 60
                    // characters with 45 quotes escape to 105 and are cut to 100.
                    if (decorationsAndOtherLength > maximumLegthOfDecorationsAndOther)
                    {
                        // クッピング対応
                        decorationsAndOtherLength = maximumLegthOfDecorationsAndOther;
                    }

                    // The font code is written before the quoted text, in the same pair order the
                    // decoder reads back.
                    line += (int)GetFontSize(deviceString.FontSize) + ComaSeparator;
                    line += StringSeparator;
                    int j;
                    for (j = 0; j < decorationsAndOtherLength; j++)
                    {
                        line += deviceText[j];
                        maximumLegthOfDecorationsAndOther--;
                    }

                    line += StringSeparator + ComaSeparator;
                }
                else
                {
                    // A missing message is written as an empty font field and an empty text field,
                    // which keeps later columns in place.
                    line += ComaSeparator + ComaSeparator;
                }
            }

            // NOT USING: Memory type
            // NOT USING: Write word data
            // NOT USING: Memory type
            // NOT USING: Write word data
            line += ComaSeparator + ComaSeparator;

            // The writer flushes the line into dataStream and is left undisposed, so the caller's
            // stream stays open.
            StreamWriter streamWriter = new StreamWriter(dataStream, this.CharacterEncoding);
            streamWriter.WriteLine(line);
            streamWriter.Flush();
        }

        #endregion Methods
    }
}
