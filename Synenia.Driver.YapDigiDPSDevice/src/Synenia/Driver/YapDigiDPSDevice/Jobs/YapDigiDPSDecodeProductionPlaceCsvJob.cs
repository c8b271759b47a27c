/*
 * Turns one record, already split into fields, into a YapDigiProductionPlaceFile. ProcessJob moves
 * a single index through the fields in a fixed column order. It skips the date, time, code and
 * delete columns and reads the place number, a font size code and the name text. If reading
 * throws, the object stays partly filled and is flagged as corrupted rather than the exception
 * escaping, so the caller gets a file object back.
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
    /// <see type="class">YapDigiDPSDecodeProductionPlaceCsvJob</see>はファイル<see langword="class" />にした後、他のファイルに<see langword="overwrite" />されるデータです。<see type="class">YapDigiDPSDecodeProductionPlaceCsvJob</see>は製造所 DAT を作ります。
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1703:ResourceStringsShouldBeSpelledCorrectly", MessageId = "csv", Justification = "Unknown.")]
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "csv", Justification = "Unknown.")]
    internal sealed class YapDigiDPSDecodeProductionPlaceCsvJob : YapDigiDPSAbstractDecodeCsvJob
    {
        /// <summary>
        /// YapDigiDPSDevice インスタンスを初期化します。
        /// </summary>
        /// <param name="device">YapDigiDevice インスタンス</param>
        public YapDigiDPSDecodeProductionPlaceCsvJob(YapDigiDevice.YapDigiAbstractDevice device)
            : base(device)
        {
        }

        #region Methods (1)

        /// <summary>
        /// このデータのフィールドを各ファイルのフィールドに渡します。
        /// </summary>
        /// <param name="fields">データのフィールド</param>
        [SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification = "Unknown.")]
        public override YapDigiAbstractFile ProcessJob(string[] fields)
        {
            YapDigiProductionPlaceFile productionPlaceFile = new YapDigiProductionPlaceFile();

            // i is the running column index, and it is also the position reported when reading
            // fails.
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
                productionPlaceFile.PlaceNumber = int.Parse(fields[i++]);

                // Del ON/OFF
                i++;

                // Name
                productionPlaceFile.PlaceNames.Add(new CustomDataTypes.YapDigiDeviceString());
                // The single name goes into the first PlaceNames entry, which is added before this
                // parse, so a bad font column still leaves an entry in the list. The column holds
                // an integer that is cast to the DPS font enum and passed through GetFontSize.
                productionPlaceFile.PlaceNames[0].FontSize = GetFontSize((Enums.YapDigiDPSFontSizeTypes)int.Parse(fields[i++]));
                productionPlaceFile.PlaceNames[0].Text = fields[i++];

                // NOT USING: Memory type
                // NOT USING: Write place name
                // NOT USING: NOT FIXED: Memory type
                // NOT USING: NOT FIXED: Write place name
                i++;
            }
            catch (Exception e)
            {
                productionPlaceFile.IsCorrupted = true;
                // i++ runs before the field is parsed, so i is one past the failing column. For
                // example, an unparsable number in column 3 reports "i: 4".
                productionPlaceFile.CorruptedInfo = "i: " + i + " - " + e;
            }

            return productionPlaceFile;
        }

        #endregion Methods
    }
}
