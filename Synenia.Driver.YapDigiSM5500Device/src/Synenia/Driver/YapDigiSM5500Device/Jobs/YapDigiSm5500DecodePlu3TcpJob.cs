/*
 * Decodes a variable-length PLU text record into a YapDigiPlu3File. After a 4-byte BCD PLU number,
 * a 2-byte big-endian size and a status byte, up to four sections follow, each present only when
 * its flag is set in the status. The sections are Names, Price, Description and Brand, in that
 * order, and they fill Names1 to Names4. Each section is a run of records made of a font-size
 * byte, a length byte, that many text bytes and a terminator byte. The four loops differ only in
 * flag and target list, and reading past the end of the input is caught and reported as
 * corruption.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    /// <summary>
    /// Yapkända fájlok decodolását implementáló osztály (SM5500-as mérlegre optimalizálva)
    /// </summary>
    internal sealed class YapDigiSm5500DecodePlu3TcpJob : YapDigiSM5500AbstractDecodeJob
    {
        /// <summary>
        /// Konstruktor
        /// </summary>
        /// <param name="device">Eredeti eszköz</param>
        public YapDigiSm5500DecodePlu3TcpJob(YapDigiAbstractDevice device) : base(device) { }

        /// <summary>
        /// Fájl decode metódus, mely a tényleges decodolást végzi
        /// </summary>
        /// <param name="bytes">Decodolandó, beolvasott bájtok</param>
        /// <returns>Decodolt, fájlhoz tartozó objektum</returns>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            var tFileData = new YapDigiPlu3File();
            var i = 0;
            try
            {
                int plu3FileSize;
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
                // * Plu3 méretének beolvasása
                // ********************
                plu3FileSize = (int)((bytes[i++] << 8) + bytes[i++]);

                // ********************
                // * Plu3 státuszának beolvasása
                // ********************
                tFileData.Status = (YapPlu3StatusTypes)bytes[i++];

                // The byte after the status is skipped, so the first section starts at offset 8.
                i++;

                // Sections are checked in a fixed order and share the running offset, so when a
                // flag is missing the next present section starts where the previous one ended.
                if ((tFileData.Status & YapPlu3StatusTypes.Names) == YapPlu3StatusTypes.Names)
                {
                    // Each iteration first stops once the offset reaches the size minus one. With
                    // a size of 40, no record starting at 39 or later is read, and every later
                    // section then also stops immediately.
                    while (true)
                    {
                        // ********************
                        // * Mezők teljes méretének vizsgálata
                        // ********************
                        if (i >= plu3FileSize - 1) break;

                        // ********************
                        // * Név adatok beolvasása
                        // ********************
                        var fieldData = new YapDigiFiles.CustomDataTypes.YapDigiDeviceMultiLanguageString();
                        var text = string.Empty;

                        // The font-size byte is mapped through GetFontSize, then one length byte
                        // gives the text length, 0 to 255.
                        fieldData.FontSize = GetFontSize((YapDigiSMTCPDevice.Enums.YapDigiSMTCPFontSizeTypes)bytes[i++]);
                        var fieldLength = bytes[i++];
                        // A length of 0 produces an empty text entry but still consumes the font
                        // and length bytes.
                        var byteName = new byte[fieldLength];

                        for (var j = 0; j < fieldLength; j++)
                        {
                            byteName[j] = bytes[i++];
                        }

                        text = EncodeHelper.BytesToString(byteName, CharacterEncoding);

                        fieldData.Text = text;
                        // The entry is added before its terminator is read, so if the array ends
                        // right after the text, the entry is kept and the exception is caught
                        // afterwards.
                        tFileData.Names1.Add(fieldData);

                        // ********************
                        // * Sorvég ellenőrzése
                        // ********************
                        if (bytes[i++] == 12) break;
                    }
                }

                // The loop above ends on a terminator byte of 12 or at the size limit; any other
                // terminator value starts another record. For example font, 3, three text bytes,
                // 12 consumes 6 bytes and closes the section.
                if ((tFileData.Status & YapPlu3StatusTypes.Price) == YapPlu3StatusTypes.Price)
                {
                    while (true)
                    {
                        // ********************
                        // * Mezők teljes méretének vizsgálata
                        // ********************
                        if (i >= plu3FileSize - 1) break;

                        // ********************
                        // * Név adatok beolvasása
                        // ********************
                        var fieldData = new YapDigiFiles.CustomDataTypes.YapDigiDeviceMultiLanguageString();
                        var text = string.Empty;

                        fieldData.FontSize = GetFontSize((YapDigiSMTCPDevice.Enums.YapDigiSMTCPFontSizeTypes)bytes[i++]);
                        var fieldLength = bytes[i++];
                        var byteName = new byte[fieldLength];

                        for (var j = 0; j < fieldLength; j++)
                        {
                            byteName[j] = bytes[i++];
                        }

                        text = EncodeHelper.BytesToString(byteName, CharacterEncoding);

                        fieldData.Text = text;
                        // Price records go to Names2 and use the same record format.
                        tFileData.Names2.Add(fieldData);

                        // ********************
                        // * Sorvég ellenőrzése
                        // ********************
                        if (bytes[i++] == 12) break;
                    }
                }

                if ((tFileData.Status & YapPlu3StatusTypes.Description) == YapPlu3StatusTypes.Description)
                {
                    while (true)
                    {
                        // ********************
                        // * Mezők teljes méretének vizsgálata
                        // ********************
                        if (i >= plu3FileSize - 1) break;

                        // ********************
                        // * Név adatok beolvasása
                        // ********************
                        var fieldData = new YapDigiFiles.CustomDataTypes.YapDigiDeviceMultiLanguageString();
                        var text = string.Empty;

                        fieldData.FontSize = GetFontSize((YapDigiSMTCPDevice.Enums.YapDigiSMTCPFontSizeTypes)bytes[i++]);
                        var fieldLength = bytes[i++];
                        var byteName = new byte[fieldLength];

                        for (var j = 0; j < fieldLength; j++)
                        {
                            byteName[j] = bytes[i++];
                        }

                        text = EncodeHelper.BytesToString(byteName, CharacterEncoding);

                        fieldData.Text = text;
                        // Description records go to Names3.
                        tFileData.Names3.Add(fieldData);

                        // ********************
                        // * Sorvég ellenőrzése
                        // ********************
                        if (bytes[i++] == 12) break;
                    }
                }

                if ((tFileData.Status & YapPlu3StatusTypes.Brand) == YapPlu3StatusTypes.Brand)
                {
                    while (true)
                    {
                        // ********************
                        // * Mezők teljes méretének vizsgálata
                        // ********************
                        if (i >= plu3FileSize - 1) break;

                        // ********************
                        // * Név adatok beolvasása
                        // ********************
                        var fieldData = new YapDigiFiles.CustomDataTypes.YapDigiDeviceMultiLanguageString();
                        var text = string.Empty;

                        fieldData.FontSize = GetFontSize((YapDigiSMTCPDevice.Enums.YapDigiSMTCPFontSizeTypes)bytes[i++]);
                        var fieldLength = bytes[i++];
                        var byteName = new byte[fieldLength];

                        for (var j = 0; j < fieldLength; j++)
                        {
                            byteName[j] = bytes[i++];
                        }

                        text = EncodeHelper.BytesToString(byteName, CharacterEncoding);

                        fieldData.Text = text;
                        // Brand records go to Names4; after this section, any bytes left before
                        // the size limit are not read.
                        tFileData.Names4.Add(fieldData);

                        // ********************
                        // * Sorvég ellenőrzése
                        // ********************
                        if (bytes[i++] == 12) break;
                    }
                }
            }
            catch (Exception e)
            {
                tFileData.IsCorrupted = true;
                // Lists filled before the failure keep their entries, so a corrupted result may
                // still carry partial names.
                tFileData.CorruptedInfo = "i: " + i.ToString() + " - " + e.ToString();
            }

            return tFileData;
        }
    }
}
