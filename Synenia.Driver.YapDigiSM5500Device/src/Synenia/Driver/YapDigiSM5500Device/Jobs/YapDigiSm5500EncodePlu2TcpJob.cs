/*
 * Encodes a YapDigiPlu2File into the caller's buffer at offset i and advances i past the record.
 * Fields are written at fixed widths, so the record is always 285 bytes and the 2-byte big-endian
 * size written last is always 285. Skipped slots are stepped over and keep whatever the buffer
 * already holds. The image number format depends on the device firmware string and specifications,
 * tested the same way as in the PLU decode job.
 */
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    /// <summary>
    /// Yapkända fájlok encodolását implementáló osztály (SM5500-as mérlegre optimalizálva)
    /// </summary>
    internal sealed class YapDigiSm5500EncodePlu2TcpJob : YapDigiSM5500AbstractEncodeJob
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="device">Eredeti eszköz</param>
        public YapDigiSm5500EncodePlu2TcpJob(YapDigiAbstractDevice device) : base(device) { }

        /// <summary>
        /// Fájl encode metódus, mely a tényleges encodolást végzi
        /// </summary>
        /// <param name="supportedFile">Encodolandó fájl</param>
        /// <param name="buffer">Foglaloptimalizálási buffer</param>
        /// <param name="i">Fájlon belüli pozíció melyen az encode végzi, de hibakeresésre fenn tarandó (job-onként saját végpozíció szükséges a hossz miatt)</param>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            var file = (YapDigiPlu2File)supportedFile;
            // firstIndex marks the record start; the size counts from here, including the PLU
            // number and the size slot.
            var firstIndex = i;

            // ********************
            // * PLU szám beállítása
            // ********************
            var newData = EncodeHelper.IntToBCD(file.PLUNumber, 4);
            buffer[i++] = newData[0];
            buffer[i++] = newData[1];
            buffer[i++] = newData[2];
            buffer[i++] = newData[3];

            var sizeIndex = i;
            // ********************
            // * PLU méret helyének kihagyása
            // ********************
            i += 2;

            // ********************
            // * Képpár szám beállítása
            // ********************
            if (Device.Firmware == "6.29.27-10" || Device.Specifications.HasValue("141C029", 1))
            {
                // In this branch the image number fills the 4-byte slot as BCD.
                newData = EncodeHelper.IntToBCD(file.ImageNumber, 4);
                buffer[i++] = newData[0];
                buffer[i++] = newData[1];
                buffer[i++] = newData[2];
                buffer[i++] = newData[3];
            }
            else
            {
                // Otherwise the image number is 2-byte BCD followed by 2 unwritten bytes, so both
                // branches end at the same offset.
                newData = EncodeHelper.IntToBCD(file.ImageNumber, 2);
                buffer[i++] = newData[0];
                buffer[i++] = newData[1];
                i += 2;
            }
            // ********************
            // * Keresési PLU kód helye
            // ********************
            i += 2;

            // ********************
            // * Márka, kategória helyének kihagyása
            // ********************
            i += 2;
            // Together with the search code slot, 6 bytes are passed over, so the name starts at
            // offset 16.
            i += 2;

            // ********************
            // * PLU név beállítása
            // ********************
            newData = EncodeHelper.StringToBytes(file.Name, CharacterEncoding);
            // The name is cut to 32 bytes, and a shorter name leaves the rest of its slot
            // unwritten rather than zero-filled.
            var length = newData.Length;

            for (var j = 0; j < 32; j++)
            {
                if (j < length)
                {
                    buffer[i++] = newData[j];
                }
                else i++;
            }

            // ********************
            // * Csomagolás HTML fájl beállítása
            // ********************
            newData = EncodeHelper.StringToBytes(Path.GetFileName(file.HtmlFile), CharacterEncoding);
            // File names are reduced to their last path part before encoding and limited to 80
            // bytes.
            length = newData.Length;

            for (var j = 0; j < 80; j++)
            {
                if (j < length)
                {
                    buffer[i++] = newData[j];
                }
                else i++;
            }

            // ********************
            // * Kapcsolódó videó fájl beállítása
            // ********************
            newData = EncodeHelper.StringToBytes(Path.GetFileName(file.VideoFile), CharacterEncoding);
            length = newData.Length;

            for (var j = 0; j < 80; j++)
            {
                if (j < length)
                {
                    buffer[i++] = newData[j];
                }
                else i++;
            }

            // ********************
            // * Előre beégetett név beállítása
            // ********************
            newData = EncodeHelper.StringToBytes(file.PresetName, CharacterEncoding);
            // The preset name slot is 33 bytes, one wider than the PLU name.
            length = newData.Length;

            for (var j = 0; j < 33; j++)
            {
                if (j < length)
                {
                    buffer[i++] = newData[j];
                }
                else i++;
            }

            // ********************
            // * Flag mező1 kihagyása
            // ********************
            i += 4;

            // ********************
            // * Egyéb flag biteknek kihagyása
            // ********************
            i += 4;

            // ********************
            // * Törzspluhoz kapcsolódó 6 mező kihagyása
            // ********************
            i += 4;
            // Counting every 4-byte skip from the flag field onward, 32 bytes after the preset
            // name, offsets 241 to 272, are passed over, so the minimum weight starts at 273.
            i += 4;
            i += 4;
            i += 4;
            i += 4;
            i += 4;

            // ********************
            // * Minimum súly beállítása
            // ********************
            newData = EncodeHelper.IntToBCD(file.MinWeight, 4);
            // Weights are written as 4-byte BCD, the minimum at offsets 273 to 276 and the maximum
            // at 277 to 280.
            buffer[i++] = newData[0];
            buffer[i++] = newData[1];
            buffer[i++] = newData[2];
            buffer[i++] = newData[3];

            // ********************
            // * Maximum súly beállítása
            // ********************
            newData = EncodeHelper.IntToBCD(file.MaxWeight, 4);
            buffer[i++] = newData[0];
            buffer[i++] = newData[1];
            buffer[i++] = newData[2];
            buffer[i++] = newData[3];

            // ********************
            // * Szükségtelen mezők kihagyása
            // ********************
            i += 4;

            // ********************
            // * Fájl méretének kiszámítása
            // ********************
            newData = EncodeHelper.IntToHexBigEndian(i - firstIndex, 2);
            // The total measured from firstIndex, 285, is written big-endian into the slot
            // reserved after the PLU number.
            buffer[sizeIndex++] = newData[0];
            buffer[sizeIndex] = newData[1];
        }
    }
}
