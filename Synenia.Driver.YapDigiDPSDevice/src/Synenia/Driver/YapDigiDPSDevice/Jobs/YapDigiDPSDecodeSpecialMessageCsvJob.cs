/*
 * Turns one split record into a YapDigiSpecialMessageFile with up to 18 styled lines. After the
 * message number in column 3 and the skipped delete column, each line is a pair of font code and
 * text. The pairs are read until a terminating pair or the 18-line limit. Exceptions are caught,
 * and the partly built file is returned flagged as corrupted.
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
    /// <see type="class">YapDigiDPSDecodeSpecialMessageCsvJob</see>はファイル<see langword="class" />にした後、他のファイルに<see langword="overwrite" />されるデータです。<see type="class">YapDigiDPSDecodeSpecialMessageCsvJob</see>は特売メッセージ DAT を作ります。
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1703:ResourceStringsShouldBeSpelledCorrectly", MessageId = "csv", Justification = "Unknown.")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "csv", Justification = "Unknown.")]
    internal sealed class YapDigiDPSDecodeSpecialMessageCsvJob : YapDigiDPSAbstractDecodeCsvJob
    {
        #region Constructors (1) 

        /// <summary>
        /// YapDigiDPSDevice インスタンスを初期化します。
        /// </summary>
        /// <param name="device">YapDigiDevice インスタンス</param>
        public YapDigiDPSDecodeSpecialMessageCsvJob(YapDigiDevice.YapDigiAbstractDevice device)
            : base(device)
        {
        }

        #endregion Constructors 

        #region Methods (1)

        /// <summary>
        /// このデータのフィールドを各ファイルのフィールドに渡します。
        /// </summary>
        /// <param name="fields">データのフィールド</param>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Unknown.")]
        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiSpecialMessageFile specialMessageFile = new YapDigiSpecialMessageFile();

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
                specialMessageFile.SpecialMessageNumber = int.Parse(fields[i++]);

                // Del ON/OFF
                i++;

                // Decorations and other
                for (int j = 0; (j < 18) && ((fields[i] != "0") && (fields[i + 1] != string.Empty)); j++)
                {
                    // Before each pass the condition checks the next pair. Reading stops after 18
                    // pairs, or at a pair whose font column is the exact string "0" or whose text
                    // column is empty; that pair is not added. A shorter array with no such stop
                    // throws on the index check, and the record is then marked corrupted.
                    CustomDataTypes.YapDigiDeviceString deviceString = new CustomDataTypes.YapDigiDeviceString();
                    deviceString.FontSize = GetFontSize((Enums.YapDigiDPSFontSizeTypes)int.Parse(fields[i++]));
                    deviceString.Text = fields[i++];
                    specialMessageFile.SpecialMessageNames.Add(deviceString);
                }
            }
            catch (Exception e)
            {
                specialMessageFile.IsCorrupted = true;
                // Lines read before the error stay in SpecialMessageNames. The reported i is one
                // past the column that failed, for example "i: 8" when the font column at 7 is not
                // a number.
                specialMessageFile.CorruptedInfo = "i: " + i + " - " + e;
            }

            // Callers get the same object in both outcomes and must check IsCorrupted.
            return specialMessageFile;
        }

        #endregion Methods
    }
}
