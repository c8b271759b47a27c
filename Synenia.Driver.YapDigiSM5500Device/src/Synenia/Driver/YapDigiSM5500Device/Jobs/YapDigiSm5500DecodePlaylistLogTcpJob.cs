/*
 * Decodes one playlist log record into a YapDigiPlaylistLogFile by reading fixed-width fields in
 * order, 62 bytes in all. The record holds a BCD log number and a skipped 2-byte size, then
 * little-endian integers for the scale number, date, time, duration, status bits and count, with a
 * 32-byte file name between scale number and date. Invalid dates and times fall back to
 * DateTime.MinValue instead of failing. Any other exception stops decoding, and the partly filled
 * object is returned flagged as corrupted with the failing offset.
 */
using System;
using System.Globalization;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    /// <summary>
    /// Yapkända fájlok decodolását implementáló osztály (SM5500-as mérlegre optimalizálva)
    /// </summary>
    internal sealed class YapDigiSm5500DecodePlaylistLogTcpJob : YapDigiSM5500AbstractDecodeJob
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="device">Eredeti eszköz</param>
        public YapDigiSm5500DecodePlaylistLogTcpJob(YapDigiAbstractDevice device) : base(device) { }

        /// <summary>
        /// Fájl decode metódus, mely a tényleges decodolást végzi
        /// </summary>
        /// <param name="bytes">Decodolandó, beolvasott bájtok</param>
        /// <returns>Decodolt, fájlhoz tartozó objektum</returns>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            var tFileData = new YapDigiPlaylistLogFile();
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

                tFileData.LogNumber = EncodeHelper.BCDToInt(byte4);
                // ********************
                // * Log méretének ugrása
                // ********************
                i++;
                i++;
                // ********************
                // * Mérleg sorszámának beolvasása
                // ********************
                byte4 = new byte[4];
                byte4[0] = bytes[i++];
                byte4[1] = bytes[i++];
                byte4[2] = bytes[i++];
                byte4[3] = bytes[i++];

                // Unlike the BCD log number, the scale number is a plain little-endian binary
                // integer.
                tFileData.ScaleNumber = EncodeHelper.HexLittleEndianToInt(byte4);
                // ********************
                // * Fájlnév beolvasása
                // ********************
                var byte32 = new byte[32];
                for (var j = 0; j < 32; j++)
                {
                    byte32[j] = bytes[i++];
                }
                var fileName = EncodeHelper.BytesToString(byte32, CharacterEncoding);

                tFileData.FileName = fileName.TrimEnd('\0');
                // ********************
                // * Dátum beolvasása
                // ********************
                byte4 = new byte[4];
                byte4[0] = bytes[i++];
                byte4[1] = bytes[i++];
                byte4[2] = bytes[i++];
                byte4[3] = bytes[i++];
                // The date is a binary integer whose decimal digits form yyyyMMdd; padding to
                // eight digits keeps leading zeros so the exact-format parse can match.
                var dateString = EncodeHelper.HexLittleEndianToInt(byte4).ToString("00000000");

                try
                {
                    // This parse only validates: if the digits are not a real date, the string is
                    // replaced with the date text of DateTime.MinValue, so the combined parse
                    // below still gets a well-formed date part.
                    DateTime.ParseExact(dateString, "yyyyMMdd", CultureInfo.InvariantCulture);
                }
                catch
                {
                    var tmp = DateTime.MinValue;
                    dateString = tmp.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
                }
                // ********************
                // * Idő beolvasása
                // ********************
                byte4 = new byte[4];
                byte4[0] = bytes[i++];
                byte4[1] = bytes[i++];
                byte4[2] = bytes[i++];
                byte4[3] = bytes[i++];
                // The time uses the same scheme with HHmmss, e.g. a stored 93000 becomes "093000",
                // 09:30:00.
                var timeString = EncodeHelper.HexLittleEndianToInt(byte4).ToString("000000");

                try
                {
                    tFileData.LogDateTime = DateTime.ParseExact(dateString + timeString, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
                }
                catch
                {
                    // An invalid time such as 246000 makes the whole timestamp DateTime.MinValue,
                    // even when the date part was valid.
                    tFileData.LogDateTime = DateTime.MinValue;
                }

                // ********************
                // * Vetítési hossz beolvasása
                // ********************
                byte4 = new byte[4];
                byte4[0] = bytes[i++];
                byte4[1] = bytes[i++];
                byte4[2] = bytes[i++];
                byte4[3] = bytes[i++];

                tFileData.Duration = EncodeHelper.HexLittleEndianToInt(byte4);

                // **********************
                // * Egyéb bitek beolvasása
                // **********************
                byte4 = new byte[4];
                byte4[0] = bytes[i++];
                byte4[1] = bytes[i++];
                byte4[2] = bytes[i++];
                byte4[3] = bytes[i++];
                var otherBits = EncodeHelper.HexLittleEndianToInt(byte4);

                // Everything above the low four bits gives the result, and the low nibble gives
                // the screen type: 0x23 yields result 2 and screen 3. The cast to byte after the
                // left shift drops the upper bits before the right shift brings the nibble back
                // down.
                tFileData.Result = (YapPlaylistLogStatusResultTypes)(otherBits >> 4);
                tFileData.Screen = (YapPlaylistLogStatusScreenTypes)((byte)(otherBits << 4) >> 4);
                // ********************
                // * Végrehajtás beolvasása
                // ********************
                byte4 = new byte[4];
                byte4[0] = bytes[i++];
                byte4[1] = bytes[i++];
                byte4[2] = bytes[i++];
                byte4[3] = bytes[i++];
                tFileData.Count = EncodeHelper.HexLittleEndianToInt(byte4);

            }
            catch (Exception e)
            {
                tFileData.IsCorrupted = true;
                // i tells where reading stopped; an input shorter than 62 bytes fails at the first
                // index past its end.
                tFileData.CorruptedInfo = "i: " + i.ToString() + " - " + e.ToString();
            }
            return tFileData;
        }
    }
}
