/*
 * Decodes a playlist header record read from the scale into a YapDigiPlaylistHeaderFile. The
 * record is a 4-byte BCD playlist number, then a 2-byte big-endian header size, then the playlist
 * name, which fills the rest of the header up to 100 bytes. Any exception while reading, such as
 * an index past the end of a short array, is caught here and yields a result flagged as corrupted.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    /// <summary>
    /// Yapkända fájlok decodolását implementáló osztály (SM5500-as mérlegre optimalizálva)
    /// </summary>
    internal sealed class YapDigiSm5500DecodePlaylistHeaderTcpJob : YapDigiSM5500AbstractDecodeJob
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="device">Eredeti eszköz</param>
        public YapDigiSm5500DecodePlaylistHeaderTcpJob(YapDigiAbstractDevice device) : base(device) { }

        /// <summary>
        /// Fájl decode metódus, mely a tényleges decodolást végzi
        /// </summary>
        /// <param name="bytes">Decodolandó, beolvasott bájtok</param>
        /// <returns>Decodolt, fájlhoz tartozó objektum</returns>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            var tFileData = new YapDigiPlaylistHeaderFile();
            // i is declared outside the try so the catch can report how far decoding got.
            var i = 0;
            try
            {
                int headerSize;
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
                // * Fejléc méretének beolvasása
                // ********************
                headerSize = (bytes[i++] << 8) + bytes[i++];

                // ********************
                // * Fájlnév beolvasása
                // ********************
                int nameLength = headerSize - i > 100 ? 100 : headerSize - i;
                // The size counts the 6 leading bytes, so with i at 6 a size of 20 leaves 14 name
                // bytes. Sizes above 106 are capped at 100 name bytes, and a size below 6 gives a
                // negative length, which throws and marks the file corrupted.
                var byteName = new byte[nameLength];

                for (var j = 0; j < nameLength; j++)
                {
                    byteName[j] = bytes[i++];
                }

                var playlistName = EncodeHelper.BytesToString(byteName, CharacterEncoding);

                // Zero bytes padding the end of the name are removed.
                tFileData.PlaylistName = playlistName.TrimEnd('\0');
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
