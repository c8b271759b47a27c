/*
 * Decodes a playlist log record. After the BCD log number and two-byte size, every field is a
 * four-byte little-endian integer except the 32-byte file name. Those fields are: scale number,
 * date digits, time digits, duration, a status word split into result and screen, and a count.
 * Invalid dates or times fall back to DateTime.MinValue instead of marking the record corrupted.
 */
using System;
using System.Globalization;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Jobs.PlaylistLogRead
{
    internal sealed class PlaylistLogReader : DecodeJobs.YapDigiSM5500AbstractDecodeJob
    {
        public PlaylistLogReader(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(byte[] req)
        {
            YapDigiPlaylistLogFile form = new YapDigiPlaylistLogFile();
            int i = 0;
            try
            {
                form.LogNumber = BCDToInt(new byte[] { req[i++], req[i++], req[i++], req[i++] });
                var dataSize = (req[i++] << 8) + req[i++];
                form.ScaleNumber = HexLittleEndianToInt(new byte[] { req[i++], req[i++], req[i++], req[i++] });
                var str = string.Empty;
                var data = new byte[32];
                for (int j = 0; j < 32; j++)
                {
                    data[j] = req[i++];
                }
                str = BytesToString(data);
                form.FileName = str.TrimEnd('\0');
                // The date arrives as a number whose decimal digits read as yyyyMMdd, and the
                // 8-digit format restores any leading zeros.
                var dateDigits = HexLittleEndianToInt(new byte[] { req[i++], req[i++], req[i++], req[i++] }).ToString("00000000");
                try
                {
                    // This parse only validates. On failure the date digits become 00010101, so
                    // the combined parse below can still use the given time.
                    DateTime.ParseExact(dateDigits, "yyyyMMdd", CultureInfo.InvariantCulture);
                }
                catch
                {
                    dateDigits = DateTime.MinValue.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
                }
                // A time value of 93000 pads to 093000 and parses as 09:30:00.
                var time = HexLittleEndianToInt(new byte[] { req[i++], req[i++], req[i++], req[i++] }).ToString("000000");
                try
                {
                    form.LogDateTime = DateTime.ParseExact(dateDigits + time, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
                }
                catch
                {
                    form.LogDateTime = DateTime.MinValue;
                }
                form.Duration = HexLittleEndianToInt(new byte[] { req[i++], req[i++], req[i++], req[i++] });
                var statusFlags = HexLittleEndianToInt(new byte[] { req[i++], req[i++], req[i++], req[i++] });
                // Result takes every bit from bit 4 up, and Screen takes the low four bits; a
                // status of 0x23 gives Result 2 and Screen 3.
                form.Result = (YapPlaylistLogStatusResultTypes)(statusFlags >> 4);
                form.Screen = (YapPlaylistLogStatusScreenTypes)(byte)((byte)(statusFlags << 4) >> 4);
                form.Count = HexLittleEndianToInt(new byte[] { req[i++], req[i++], req[i++], req[i++] });
            }
            catch (Exception ex)
            {
                form.IsCorrupted = true;
                form.CorruptedInfo = "i: " + i + " - " + Convert.ToString(ex);
            }
            return form;
        }
    }
}
