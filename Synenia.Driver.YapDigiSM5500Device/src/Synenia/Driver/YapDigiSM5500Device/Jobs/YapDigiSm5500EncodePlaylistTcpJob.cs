/*
 * Encodes a YapDigiPlaylistFile into the caller's buffer at offset i and advances i past the
 * record, using the same 546-byte layout the playlist decode job reads. The size field is reserved
 * first and filled in last with the number of bytes written from firstIndex, which includes the
 * playlist number and the size field itself. Unset dates and times are detected by comparison with
 * DateTime.MinValue; their 4-byte slots are stepped over rather than written.
 */
using System;
using System.Globalization;
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    /// <summary>
    /// Yapkända fájlok encodolását implementáló osztály (SM5500-as mérlegre optimalizálva)
    /// </summary>
    internal sealed class YapDigiSm5500EncodePlaylistTcpJob : YapDigiSM5500AbstractEncodeJob
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="device">Eredeti eszköz</param>
        public YapDigiSm5500EncodePlaylistTcpJob(YapDigiAbstractDevice device) : base(device) { }

        /// <summary>
        /// Fájl encode metódus, mely a tényleges encodolást végzi
        /// </summary>
        /// <param name="supportedFile">Encodolandó fájl</param>
        /// <param name="buffer">Foglaloptimalizálási buffer</param>
        /// <param name="i">Fájlon belüli pozíció melyen az encode végzi, de hibakeresésre fenn tarandó (job-onként saját végpozíció szükséges a hossz miatt)</param>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            var file = (YapDigiPlaylistFile)supportedFile;
            // firstIndex lets the size be computed from the final i. The buffer needs at least 546
            // bytes from i, or an index exception escapes to the caller.
            var firstIndex = i;

            // ********************
            // * Oldalszám beállítása
            // ********************
            var newData = EncodeHelper.IntToBCD(file.PlaylistNumber, 4);
            buffer[i++] = newData[0];
            buffer[i++] = newData[1];
            buffer[i++] = newData[2];
            buffer[i++] = newData[3];

            // sizeIndex remembers the 2-byte slot that receives the big-endian total at the end.
            var sizeIndex = i;
            // ********************
            // * Méret mezőjének helye
            // ********************
            i += 2;

            // ********************
            // * Video fájl sorszámának helye
            // ********************
            newData = EncodeHelper.IntToBCD(file.FileNumber, 4);
            buffer[i++] = newData[0];
            buffer[i++] = newData[1];
            buffer[i++] = newData[2];
            buffer[i++] = newData[3];

            // ********************
            // * Videó fájlnév beállítása
            // ********************
            newData = EncodeHelper.StringToBytes(Path.GetFileName(file.VideoFile), CharacterEncoding);
            // Only the file-name part of the path is sent. Bytes past 256 are dropped, and shorter
            // names leave the rest of the slot unwritten, so the padding is whatever the buffer
            // already holds.
            var length = newData.Length;

            for (var j = 0; j < 256; j++)
            {
                if (j < length)
                {
                    buffer[i++] = newData[j];
                }
                else i++;
            }

            // ********************
            // * HTML fájlnév beállítása
            // ********************
            newData = EncodeHelper.StringToBytes(Path.GetFileName(file.HtmlFile), CharacterEncoding);
            length = newData.Length;

            for (var j = 0; j < 256; j++)
            {
                if (j < length)
                {
                    buffer[i++] = newData[j];
                }
                else i++;
            }

            // ********************
            // * Késleltetés beállítása
            // ********************
            newData = EncodeHelper.IntToBCD(file.Delay, 4);
            buffer[i++] = newData[0];
            buffer[i++] = newData[1];
            buffer[i++] = newData[2];
            buffer[i++] = newData[3];

            // ********************
            // * Vetítés időpontok beállítása
            // ********************
            if (file.StartDateTime.Year == DateTime.MinValue.Year && file.StartDateTime.Month == DateTime.MinValue.Month && file.StartDateTime.Day == DateTime.MinValue.Day) i += 4;
            else
            {
                // The date is written as the integer yyyyMMdd in 4-byte BCD. A start date equal to
                // the date of DateTime.MinValue skips the slot instead.
                newData = EncodeHelper.IntToBCD(int.Parse(file.StartDateTime.ToString("yyyyMMdd", CultureInfo.InvariantCulture)), 4);
                buffer[i++] = newData[0];
                buffer[i++] = newData[1];
                buffer[i++] = newData[2];
                buffer[i++] = newData[3];
            }

            if (file.EndDateTime.Year == DateTime.MinValue.Year && file.EndDateTime.Month == DateTime.MinValue.Month && file.EndDateTime.Day == DateTime.MinValue.Day) i += 4;
            else
            {
                newData = EncodeHelper.IntToBCD(int.Parse(file.EndDateTime.ToString("yyyyMMdd", CultureInfo.InvariantCulture)), 4);
                buffer[i++] = newData[0];
                buffer[i++] = newData[1];
                buffer[i++] = newData[2];
                buffer[i++] = newData[3];
            }

            // Only the date part is tested above and only the time part here, so a real date at
            // exactly midnight still writes its date but skips its time slot.
            if (file.StartDateTime.Hour == DateTime.MinValue.Hour && file.StartDateTime.Minute == DateTime.MinValue.Minute && file.StartDateTime.Second == DateTime.MinValue.Second)
            {
                i += 4;
            }
            else
            {
                // The time is written as HHmm, e.g. 14:05 becomes 1405 in BCD. Seconds are not
                // written, so 00:00:30 is written as 0000 while 00:00:00 is skipped.
                newData = EncodeHelper.IntToBCD(int.Parse(file.StartDateTime.ToString("HHmm", CultureInfo.InvariantCulture)), 4);
                buffer[i++] = newData[0];
                buffer[i++] = newData[1];
                buffer[i++] = newData[2];
                buffer[i++] = newData[3];
            }

            if (file.EndDateTime.Hour == DateTime.MinValue.Hour && file.EndDateTime.Minute == DateTime.MinValue.Minute && file.EndDateTime.Second == DateTime.MinValue.Second)
            {
                i += 4;
            }
            else
            {
                newData = EncodeHelper.IntToBCD(int.Parse(file.EndDateTime.ToString("HHmm", CultureInfo.InvariantCulture)), 4);
                buffer[i++] = newData[0];
                buffer[i++] = newData[1];
                buffer[i++] = newData[2];
                buffer[i++] = newData[3];
            }


            // ********************
            // * Egyéb adatok
            // ********************
            byte otherData = 0;
            // The flag byte is 1 when a video file name is set, otherwise 2 when only an HTML file
            // is set, otherwise 0; the video check wins when both are set.
            if (file.VideoFile != string.Empty) otherData = 1;
            else if (file.HtmlFile != string.Empty) otherData = 2;

            buffer[i++] = otherData;
            // The remaining 3 bytes of this 4-byte field are written as zero.
            buffer[i++] = 0;
            buffer[i++] = 0;
            buffer[i++] = 0;

            // ********************
            // * Fájl méretének kiszámítása
            // ********************
            newData = EncodeHelper.IntToHexBigEndian(i - firstIndex, 2);
            // Every field has a fixed width, so the size written here is 546 for every playlist.
            buffer[sizeIndex++] = newData[0];
            buffer[sizeIndex] = newData[1];
        }
    }
}
