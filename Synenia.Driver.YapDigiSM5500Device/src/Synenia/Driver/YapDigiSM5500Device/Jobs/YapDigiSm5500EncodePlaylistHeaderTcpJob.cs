using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    /// <summary>
    /// Yapkända fájlok encodolását implementáló osztály (SM5500-as mérlegre optimalizálva)
    /// </summary>
    internal sealed class YapDigiSm5500EncodePlaylistHeaderTcpJob : YapDigiSM5500AbstractEncodeJob
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="device">Eredeti eszköz</param>
        public YapDigiSm5500EncodePlaylistHeaderTcpJob(YapDigiAbstractDevice device) : base(device) { }

        /// <summary>
        /// Fájl encode metódus, mely a tényleges encodolást végzi
        /// </summary>
        /// <param name="supportedFile">Encodolandó fájl</param>
        /// <param name="buffer">Foglaloptimalizálási buffer</param>
        /// <param name="i">Fájlon belüli pozíció melyen az encode végzi, de hibakeresésre fenn tarandó (job-onként saját végpozíció szükséges a hossz miatt)</param>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            // Unlike the other encoders the name slot here is not padded, so the record length,
            // and the size written at the end, grows with the name.
            var file = (YapDigiPlaylistHeaderFile)supportedFile;
            var firstIndex = i;

            // ********************
            // * Oldalszám beállítása
            // ********************
            var newData = EncodeHelper.IntToBCD(file.PlaylistNumber, 4);
            buffer[i++] = newData[0];
            buffer[i++] = newData[1];
            buffer[i++] = newData[2];
            buffer[i++] = newData[3];

            var sizeIndex = i;
            // ********************
            // * Méret mezőjének helye
            // ********************
            i += 2;

            // ********************
            // * Fájlnév beállítása
            // ********************
            newData = EncodeHelper.StringToBytes(Path.GetFileName(file.PlaylistName), CharacterEncoding);
            var length = newData.Length;

            // Names longer than 100 bytes are cut to 100; shorter names add only their own bytes.
            for (var j = 0; j < 100; j++)
            {
                if (j < length)
                {
                    buffer[i++] = newData[j];
                }
            }

            // ********************
            // * Fejléc méretének kiszámítása
            // ********************
            newData = EncodeHelper.IntToHexBigEndian(i - firstIndex, 2);
            // Size counts from the start of the record: a 10-byte name gives 4+2+10 = 16.
            buffer[sizeIndex++] = newData[0];
            buffer[sizeIndex] = newData[1];
        }
    }
}
