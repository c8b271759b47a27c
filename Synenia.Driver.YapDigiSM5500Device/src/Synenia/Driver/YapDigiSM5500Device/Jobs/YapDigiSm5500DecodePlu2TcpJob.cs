/*
 * Decodes a PLU record into a YapDigiPlu2File by walking a fixed layout. The layout is a 4-byte
 * BCD PLU number, a skipped size, a 4-byte image-pair slot and three skipped 2-byte codes,
 * followed by zero-padded text fields: the name (32 bytes), the HTML file (80), the video file
 * (80) and the preset name (33). How the image slot is read depends on the device firmware string
 * and specifications, but both branches consume exactly 4 bytes, so every later offset is the
 * same. Trailing flag and value fields are stepped over, and a short input is caught and returned
 * as a corrupted object.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    /// <summary>
    /// Yapkända fájlok decodolását implementáló osztály (SM5500-as mérlegre optimalizálva)
    /// </summary>
    internal sealed class YapDigiSm5500DecodePlu2TcpJob : YapDigiSM5500AbstractDecodeJob
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="device">Eredeti eszköz</param>
        public YapDigiSm5500DecodePlu2TcpJob(YapDigiAbstractDevice device) : base(device) { }

        /// <summary>
        /// Fájl decode metódus, mely a tényleges decodolást végzi
        /// </summary>
        /// <param name="bytes">Decodolandó, beolvasott bájtok</param>
        /// <returns>Decodolt, fájlhoz tartozó objektum</returns>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            var tFileData = new YapDigiPlu2File();
            var i = 0;
            try
            {
                // ********************
                // * PLU fájl tartalom beolvasása
                // ********************
                var byte4 = new byte[4];
                // ********************
                // * PLU szám beolvasása
                // ********************
                byte4[0] = bytes[i++];
                byte4[1] = bytes[i++];
                byte4[2] = bytes[i++];
                byte4[3] = bytes[i++];

                tFileData.PLUNumber = EncodeHelper.BCDToInt(byte4);

                // ********************
                // * PLU méretének kihagyása
                // ********************
                i++;
                i++;

                // ********************
                // * Képpárok helyének beolvasása
                // ********************
                if (Device.Firmware == "6.29.27-10" || Device.Specifications.HasValue("141C029", 1))
                {
                    // In this branch the whole 4-byte slot at offsets 6 to 9 holds the image
                    // number as BCD. The encode job uses the same condition to choose the format
                    // it writes.
                    var byte2 = new byte[4];
                    byte2[0] = bytes[i++];
                    byte2[1] = bytes[i++];
                    byte2[2] = bytes[i++];
                    byte2[3] = bytes[i++];
                    tFileData.ImageNumber = EncodeHelper.BCDToInt(byte2);
                }
                else
                {
                    // Otherwise only the first 2 bytes of the slot are decoded, and the other 2
                    // are skipped so the search code still starts at offset 10.
                    var byte2 = new byte[2];
                    byte2[0] = bytes[i++];
                    byte2[1] = bytes[i++];
                    tFileData.ImageNumber = EncodeHelper.BCDToInt(byte2);
                    i += 2;
                }

                /// ********************
                // * PLU keresési kód kihagyása
                // ********************
                i += 2;

                // ********************
                // * PLU márkája kihagyása
                // ********************
                i += 2;

                // ********************
                // * PLU kategória kihagyása
                // ********************
                i += 2;

                // ********************
                // * PLU név beolvasása
                // ********************
                var byte32 = new byte[32];
                // The name occupies offsets 16 to 47, and trailing zero bytes are trimmed after
                // conversion.
                for (var j = 0; j < 32; j++)
                {
                    byte32[j] = bytes[i++];
                }
                var pluName = EncodeHelper.BytesToString(byte32, CharacterEncoding);

                tFileData.Name = pluName.TrimEnd('\0');

                // ********************
                // * Csomagolás HTML fájl beolvasása
                // ********************
                var byte80 = new byte[80];
                // The HTML file name occupies offsets 48 to 127.
                for (var j = 0; j < 80; j++)
                {
                    byte80[j] = bytes[i++];
                }
                var htmlFile = EncodeHelper.BytesToString(byte80, CharacterEncoding);

                tFileData.HtmlFile = htmlFile.TrimEnd('\0');

                // ********************
                // * Kapcsolódó videó fájl beolvasása
                // ********************
                byte80 = new byte[80];
                // The video file name occupies offsets 128 to 207.
                for (var j = 0; j < 80; j++)
                {
                    byte80[j] = bytes[i++];
                }
                var videoFile = EncodeHelper.BytesToString(byte80, CharacterEncoding);

                tFileData.VideoFile = videoFile.TrimEnd('\0');

                // ********************
                // * Előre beégetett név beolvasása
                // ********************
                byte32 = new byte[33];
                // The preset name field is 33 bytes, offsets 208 to 240; the array is reallocated
                // at that size before reading.
                for (var j = 0; j < 33; j++)
                {
                    byte32[j] = bytes[i++];
                }
                var presetTareName = EncodeHelper.BytesToString(byte32, CharacterEncoding);

                tFileData.PresetName = presetTareName.TrimEnd('\0');

                // ********************
                // * Flag mező1 kihagyása
                // ********************
                i += 4;

                // ********************
                // * Egyéb flag biteknek kihagyása
                // ********************
                i += 4;

                // ********************
                // * Törzspluhoz kapcsolódó9 mező kihagyása
                // ********************
                i += 4;

                // ********************
                // * Előredefiniált súly kihagyása
                // ********************
                var byte3 = new byte[4];
                // After 12 skipped bytes, reading continues through offset 260, so an input
                // shorter than 261 bytes ends in the catch below.
                byte3[0] = bytes[i++];
                byte3[1] = bytes[i++];
                byte3[2] = bytes[i++];
                byte3[3] = bytes[i++];

                // ********************
                // * Előredefiniált egységár kihagyása
                // ********************
                byte3[0] = bytes[i++];
                byte3[1] = bytes[i++];
                byte3[2] = bytes[i++];
                byte3[3] = bytes[i++];
            }
            catch (Exception e)
            {
                tFileData.IsCorrupted = true;
                // CorruptedInfo carries the offset reached and the exception text, so a truncated
                // record shows where it ran out.
                tFileData.CorruptedInfo = "i: " + i.ToString() + " - " + e.ToString();
            }

            return tFileData;
        }
    }
}
