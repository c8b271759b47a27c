/*
 * Decodes a playlist entry into a YapDigiPlaylistFile from a fixed 546-byte layout. The layout
 * holds BCD playlist and file numbers, two 256-byte zero-padded names for the video and HTML
 * files, and a BCD delay, followed by start date, end date, start time and end time, each as
 * 4-byte BCD. Dates and times are rebuilt as digit strings and parsed with exact formats, so a bad
 * value turns into DateTime.MinValue rather than throwing. The layout matches the one the playlist
 * encode job writes, including the 2-byte size field, which is skipped here.
 */
using System;
using System.Globalization;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    /// <summary>
    /// Yapkända fájlok decodolását implementáló osztály (SM5500-as mérlegre optimalizálva)
    /// </summary>
    internal sealed class YapDigiSm5500DecodePlaylistTcpJob : YapDigiSM5500AbstractDecodeJob
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="device">Eredeti eszköz</param>
        public YapDigiSm5500DecodePlaylistTcpJob(YapDigiAbstractDevice device) : base(device) { }

        /// <summary>
        /// Fájl decode metódus, mely a tényleges decodolást végzi
        /// </summary>
        /// <param name="bytes">Decodolandó, beolvasott bájtok</param>
        /// <returns>Decodolt, fájlhoz tartozó objektum</returns>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            var tFileData = new YapDigiPlaylistFile();
            var i = 0;
            try
            {
                var byte4 = new byte[4];

                // ********************
                // * Oldalszám beolvasása
                // ********************
                byte4[0] = bytes[i++];
                byte4[1] = bytes[i++];
                byte4[2] = bytes[i++];
                byte4[3] = bytes[i++];

                tFileData.PlaylistNumber = EncodeHelper.BCDToInt(byte4);

                // ********************
                // * Méret ugrása
                // ********************
                i++;
                i++;

                // ********************
                // * Videó fájl sorszámának beolvasása
                // ********************
                byte4 = new byte[4];
                byte4[0] = bytes[i++];
                byte4[1] = bytes[i++];
                byte4[2] = bytes[i++];
                byte4[3] = bytes[i++];

                tFileData.FileNumber = EncodeHelper.BCDToInt(byte4);
                // ********************
                // * Videó fájl beolvasása
                // ********************
                var byte256 = new byte[256];
                for (var j = 0; j < 256; j++)
                {
                    byte256[j] = bytes[i++];
                }
                // Names are zero padded to 256 bytes, and TrimEnd removes that padding after
                // conversion.
                var videoFile = EncodeHelper.BytesToString(byte256, CharacterEncoding);
                tFileData.VideoFile = videoFile.TrimEnd('\0');

                // ********************
                // * HTML fájl beolvasása
                // ********************
                byte256 = new byte[256];
                for (var j = 0; j < 256; j++)
                {
                    byte256[j] = bytes[i++];
                }
                var htmlFile = EncodeHelper.BytesToString(byte256, CharacterEncoding);
                tFileData.HtmlFile = htmlFile.TrimEnd('\0');

                // ********************
                // * Késleltetés beolvasása
                // ********************
                byte4 = new byte[4];
                byte4[0] = bytes[i++];
                byte4[1] = bytes[i++];
                byte4[2] = bytes[i++];
                byte4[3] = bytes[i++];

                tFileData.Delay = EncodeHelper.BCDToInt(byte4);

                // ********************
                // * Vetítés dátumok beolvasása
                // ********************
                byte4 = new byte[4];
                byte4[0] = bytes[i++];
                byte4[1] = bytes[i++];
                byte4[2] = bytes[i++];
                byte4[3] = bytes[i++];

                // The BCD date gives an integer whose decimal digits are yyyyMMdd. No zero padding
                // is applied, so a value with fewer than eight digits, including 0 for an unset
                // date, fails the exact parse below.
                var startDateString = EncodeHelper.BCDToInt(byte4).ToString();

                try
                {
                    // The parse result is discarded. It only decides whether to keep the digits or
                    // replace them with the date text of DateTime.MinValue, which keeps the later
                    // date-plus-time parse well formed.
                    DateTime.ParseExact(startDateString, "yyyyMMdd", CultureInfo.InvariantCulture);
                }
                catch
                {
                    var tmp = DateTime.MinValue;
                    startDateString = tmp.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
                }

                byte4 = new byte[4];
                byte4[0] = bytes[i++];
                byte4[1] = bytes[i++];
                byte4[2] = bytes[i++];
                byte4[3] = bytes[i++];

                var endDateString = EncodeHelper.BCDToInt(byte4).ToString();
                try
                {
                    DateTime.ParseExact(endDateString, "yyyyMMdd", CultureInfo.InvariantCulture);
                }
                catch
                {
                    var tmp = DateTime.MinValue;
                    endDateString = tmp.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
                }

                // ********************
                // * Vetítés időpontok beolvasása
                // ********************
                byte4 = new byte[4];
                byte4[0] = bytes[i++];
                byte4[1] = bytes[i++];
                byte4[2] = bytes[i++];
                byte4[3] = bytes[i++];

                // Times are HHmm padded to four digits, e.g. BCD 930 becomes "0930", 09:30, and
                // are joined to the matching date string.
                var startTimeString = EncodeHelper.BCDToInt(byte4).ToString("0000");
                try
                {
                    tFileData.StartDateTime = DateTime.ParseExact(startDateString + startTimeString, "yyyyMMddHHmm", CultureInfo.InvariantCulture);
                }
                catch
                {
                    // An invalid time such as 2460 makes the whole start timestamp
                    // DateTime.MinValue. An unset date with a valid time still yields MinValue's
                    // date carrying that time of day.
                    tFileData.StartDateTime = DateTime.MinValue;
                }

                byte4 = new byte[4];
                byte4[0] = bytes[i++];
                byte4[1] = bytes[i++];
                byte4[2] = bytes[i++];
                byte4[3] = bytes[i++];

                var endTimeString = EncodeHelper.BCDToInt(byte4).ToString("0000");
                try
                {
                    tFileData.EndDateTime = DateTime.ParseExact(endDateString + endTimeString, "yyyyMMddHHmm", CultureInfo.InvariantCulture);
                }
                catch
                {
                    // The end timestamp falls back the same way, built from the end date string
                    // and the end time.
                    tFileData.EndDateTime = DateTime.MinValue;
                }

                // *********************
                // * Egyéb adatok beolvasása
                // *********************
                byte4 = new byte[4];
                byte4[0] = bytes[i++];
                byte4[1] = bytes[i++];
                byte4[2] = bytes[i++];
                byte4[3] = bytes[i++];
                // Because the last 4 bytes are read, an input shorter than 546 bytes ends in the
                // catch below and is reported as corrupted.
                var otherData = EncodeHelper.HexLittleEndianToInt(byte4);
            }
            catch (Exception e)
            {
                tFileData.IsCorrupted = true;
                tFileData.CorruptedInfo = "i: " + i.ToString() + " - " + e.ToString();
            }
            return tFileData;
        }
    }
}
