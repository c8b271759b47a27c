/*
 * Turns one split record into a YapDigiSlaughterhouseFile. The date, time, code and delete columns
 * are skipped. The slaughterhouse number is read from column 3, the linked country number from
 * column 5, and the name's font code and text from columns 6 and 7. A failure at any step is
 * caught and recorded on the returned object instead of being thrown.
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
    /// <see type="class">YapDigiDPSDecodeSlaughterhouseCsvJob</see>はファイル<see langword="class" />にした後、他のファイルに<see langword="overwrite" />されるデータです。<see type="class">YapDigiDPSDecodeSlaughterhouseCsvJob</see>は屠場 DAT を作ります。
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1703:ResourceStringsShouldBeSpelledCorrectly", MessageId = "csv", Justification = "Unknown.")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "csv", Justification = "Unknown.")]
    internal sealed class YapDigiDPSDecodeSlaughterhouseCsvJob : YapDigiDPSAbstractDecodeCsvJob
    {
        /// <summary>
        /// YapDigiDPSDevice インスタンスを初期化します。
        /// </summary>
        /// <param name="device">YapDigiDevice インスタンス</param>
        public YapDigiDPSDecodeSlaughterhouseCsvJob(YapDigiDevice.YapDigiAbstractDevice device)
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
            YapDigiSlaughterhouseFile slaughterhouseFile = new YapDigiSlaughterhouseFile();

            // The index moves through the columns strictly in order, so adding or removing a
            // column shifts every read after it.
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
                slaughterhouseFile.SlaughterhouseNumber = int.Parse(fields[i++]);

                // Del ON/OFF
                i++;

                // Linked slaughterhouse country number
                slaughterhouseFile.LinkedSlaughterhouseCountry = int.Parse(fields[i++]);

                // Slaughterhouse name
                CustomDataTypes.YapDigiDeviceString deviceString = new CustomDataTypes.YapDigiDeviceString();
                // Column 6 holds an integer font code, cast to the DPS font enum and mapped by
                // GetFontSize. A parse failure here leaves SlaughterhouseName unset while the two
                // numbers before it are already stored.
                deviceString.FontSize = GetFontSize((Enums.YapDigiDPSFontSizeTypes)int.Parse(fields[i++]));
                deviceString.Text = fields[i++];
                // The name is attached only after both of its columns have been read successfully.
                slaughterhouseFile.SlaughterhouseName = deviceString;
            }
            catch (Exception e)
            {
                slaughterhouseFile.IsCorrupted = true;
                // CorruptedInfo joins the index with the exception text. The index has already
                // moved past the failing column, so a bad country value in column 5 reports "i:
                // 6".
                slaughterhouseFile.CorruptedInfo = "i: " + i + " - " + e;
            }

            return slaughterhouseFile;
        }

        #endregion Methods
    }
}
