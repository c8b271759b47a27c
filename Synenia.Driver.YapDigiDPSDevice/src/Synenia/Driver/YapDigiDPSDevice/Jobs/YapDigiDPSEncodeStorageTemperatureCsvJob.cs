/*
 * Writes one YapDigiStorageTemperatureFile as a single line. The header columns are today's date,
 * an empty time, code "0", the temperature number and the delete flag. Exactly four font/text
 * slots follow, filled from TemperatureNames in order. Each text has its quotes doubled and is cut
 * to 100 characters. Slots with no entry are written as two empty fields.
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
    /// <see type="class">YapDigiDPSEncodeStorageTemperatureCsvJob</see>は保管温度単 DAT を作ります。
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1703:ResourceStringsShouldBeSpelledCorrectly", MessageId = "csv", Justification = "Unknown.")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "csv", Justification = "Unknown.")]
    internal sealed class YapDigiDPSEncodeStorageTemperatureCsvJob : YapDigiDPSAbstractEncodeJob
    {
        /// <summary>
        /// YapDigiDPSDevice インスタンスを初期化します。
        /// </summary>
        /// <param name="device">YapDigiDevice インスタンス</param>
        public YapDigiDPSEncodeStorageTemperatureCsvJob(YapDigiDevice.YapDigiAbstractDevice device)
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
            // supportedFile must be a YapDigiStorageTemperatureFile. Otherwise the cast gives null
            // and the first property access throws NullReferenceException.
            YapDigiStorageTemperatureFile storageTemperatureFile = supportedFile as YapDigiStorageTemperatureFile;
            string line = string.Empty;

            // Date
            line += System.DateTime.Now.ToString("yyyyMMdd") + ComaSeparator;

            // Time
            line += ComaSeparator;

            // Code
            line += "0" + ComaSeparator;

            // No.(1 - 99)
            line += storageTemperatureFile.TemperatureNumber + ComaSeparator;

            // Del ON/OFF
            line += Convert.ToByte(storageTemperatureFile.FlagForDeleting) + ComaSeparator;

            // Storage temperature
            int storageTemperatureCount = storageTemperatureFile.TemperatureNames.Count;
            // The slot count is 4, matching the decoder's limit. A fifth or later entry in
            // TemperatureNames is not written.
            for (int i = 0; i < 4; i++)
            {
                if (i < storageTemperatureCount)
                {
                    // The limit is reset for each slot, so each temperature text may use up to 100
                    // characters.
                    int maximumLegthOfStorageTemperature = 100;

                    // 保管温度設定
                    CustomDataTypes.YapDigiDeviceString deviceString = storageTemperatureFile.TemperatureNames[i];
                    // Quotes are doubled in a local copy; the caller's entry keeps its text.
                    string escapedText = deviceString.Text.Replace("\"", "\"\"");
                    int storageTemperatureLength = escapedText.Length;

                    // The length is the escaped text's UTF-16 character count. The cut does not
                    // keep a doubled quote pair together at the boundary.
                    if (storageTemperatureLength > maximumLegthOfStorageTemperature)
                    {
                        // クッピング対応
                        storageTemperatureLength = maximumLegthOfStorageTemperature;
                    }

                    line += (int)GetFontSize(deviceString.FontSize) + ComaSeparator;
                    line += StringSeparator;
                    int j;
                    for (j = 0; j < storageTemperatureLength; j++)
                    {
                        line += escapedText[j];
                        maximumLegthOfStorageTemperature--;
                    }

                    line += StringSeparator + ComaSeparator;
                }
                else
                {
                    // Empty slots keep the line at a fixed width. With one temperature, three
                    // empty font/text pairs follow it.
                    line += ComaSeparator + ComaSeparator;
                }
            }

            // Flush moves the line into dataStream. The writer is not disposed, so the caller
            // keeps an open stream.
            StreamWriter streamWriter = new StreamWriter(dataStream, this.CharacterEncoding);
            streamWriter.WriteLine(line);
            streamWriter.Flush();
        }

        #endregion Methods
    }
}
