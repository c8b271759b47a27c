/*
 * Decodes one traceability record from a fixed-layout byte block into a YapDigiTraceabilityFile.
 * It reads the fields in the order and widths that YapDigiSM5500EncodeTraceabilityTcpJob writes
 * them, with offsets counted from the start of the block. Numbers are 4-byte BCD or 2-byte
 * big-endian values. Texts are fixed-width fields decoded with the device's CharacterEncoding and
 * stripped of trailing NULs. Dates are 4 BCD bytes. Fields the model does not keep, such as the
 * size word, are stepped over by advancing i. If a step fails, the fields already read stay set
 * and the file is marked corrupted with the offset reached.
 */
using System;
using System.Globalization;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSM5500Device.Enums;
using Synenia.Driver.YapDigiSM5500Device.Jobs.PLU.Partials;
using Synenia.Driver.YapDigiSM5500Device.Mappers;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    internal sealed class YapDigiSM5500DecodeTraceabilityTcpJob : YapDigiSM5500AbstractDecodeJob
    {
        public YapDigiSM5500DecodeTraceabilityTcpJob(YapDigiAbstractDevice device)
            : base (device)
        {
        }

        /// <summary>
        /// Process the supported file
        /// </summary>
        /// <param name="bytes">Bytes to process</param>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            var traceabilityFile = new YapDigiTraceabilityFile();
            var i = 0;
            try
            {
                byte[] bytesTmp;

                bytesTmp = new byte[4];
                for (int j = 0; j < 4; j++)
                    bytesTmp[j] = (bytes[i++]);
                traceabilityFile.Number = EncodeHelper.BCDToInt(bytesTmp);
                // Steps over the 2-byte size word at offsets 4 and 5. The encoder fills it in
                // last, and this decoder never checks it.
                i += 1;
                i += 1;

                bytesTmp = new byte[2];
                for (int j = 0; j < 2; j++)
                    bytesTmp[j] = (bytes[i++]);
                // Offsets 6 to 17 hold six 2-byte big-endian codes. The three list-valued ones
                // (fatten country, cutting hall, cutting country) each receive exactly one entry,
                // because the record has a single slot for each.
                traceabilityFile.BornCountry = EncodeHelper.HexBigEndianToInt(bytesTmp);

                bytesTmp = new byte[2];
                for (int j = 0; j < 2; j++)
                    bytesTmp[j] = (bytes[i++]);
                traceabilityFile.FattenCountries.Add(EncodeHelper.HexBigEndianToInt(bytesTmp));

                bytesTmp = new byte[2];
                for (int j = 0; j < 2; j++)
                    bytesTmp[j] = (bytes[i++]);
                traceabilityFile.Slaughterhouse = EncodeHelper.HexBigEndianToInt(bytesTmp);

                bytesTmp = new byte[2];
                for (int j = 0; j < 2; j++)
                    bytesTmp[j] = (bytes[i++]);
                traceabilityFile.SlaughterCountry = EncodeHelper.HexBigEndianToInt(bytesTmp);

                bytesTmp = new byte[2];
                for (int j = 0; j < 2; j++)
                    bytesTmp[j] = (bytes[i++]);
                traceabilityFile.CuttingHalls.Add(EncodeHelper.HexBigEndianToInt(bytesTmp));

                bytesTmp = new byte[2];
                for (int j = 0; j < 2; j++)
                    bytesTmp[j] = (bytes[i++]);
                traceabilityFile.CuttingCountries.Add(EncodeHelper.HexBigEndianToInt(bytesTmp));

                bytesTmp = new byte[4];
                for (int j = 0; j < 4; j++)
                    bytesTmp[j] = (bytes[i++]);
                // The date uses 4 BCD bytes for a 6-digit ddMMyy value, so the text has 8 digits
                // and only the last 6 are parsed.
                var dt = EncodeHelper.BCDToString(bytesTmp);
                // An unparsable date does not mark the file corrupted. It falls back to
                // DateTime.MinValue, which the encoder would write back as the digits 010101.
                try
                {
                    traceabilityFile.ReferenceDate = DateTime.ParseExact(dt.Substring(dt.Length - 6), "ddMMyy", CultureInfo.InvariantCulture);
                }
                catch
                {
                    traceabilityFile.ReferenceDate = DateTime.MinValue;
                }

                bytesTmp = new byte[2];
                for (int j = 0; j < 2; j++)
                    bytesTmp[j] = (bytes[i++]);
                traceabilityFile.CountryOfOrigin = EncodeHelper.HexBigEndianToInt(bytesTmp);

                // Offsets 24 to 43 hold the 20-byte reference text. Trimming trailing NULs removes
                // zero padding, so a 7-byte code padded with zeros reads back as 7 characters.
                var strTmp = string.Empty;
                bytesTmp = new byte[20];
                for (int j = 0; j < 20; j++)
                    bytesTmp[j] = (bytes[i++]);
                strTmp = EncodeHelper.BytesToString(bytesTmp, this.CharacterEncoding);
                traceabilityFile.ReferenceCode = strTmp.TrimEnd('\0');

                traceabilityFile.ReferenceType = (int)bytes[i++];

                // Steps over the attribute byte at offset 45. The reference type was read from
                // offset 44.
                i += 1;

                bytesTmp = new byte[2];
                for (int j = 0; j < 2; j++)
                    bytesTmp[j] = (bytes[i++]);
                // Offsets 46 and 47 hold the trace link.
                traceabilityFile.TraceLink = EncodeHelper.HexBigEndianToInt(bytesTmp);

                strTmp = string.Empty;
                bytesTmp = new byte[14];
                for (int j = 0; j < 14; j++)
                    bytesTmp[j] = (bytes[i++]);
                strTmp = EncodeHelper.BytesToString(bytesTmp, this.CharacterEncoding);
                // The GTIN occupies offsets 48 to 61 and is kept as text, not as a number.
                traceabilityFile.GTINNumber = strTmp.TrimEnd('\0');

                bytesTmp = new byte[2];
                for (int j = 0; j < 2; j++)
                    bytesTmp[j] = (bytes[i++]);
                traceabilityFile.KindNumber = EncodeHelper.HexBigEndianToInt(bytesTmp);

                bytesTmp = new byte[2];
                for (int j = 0; j < 2; j++)
                    bytesTmp[j] = (bytes[i++]);
                // Kind and category occupy offsets 62 to 65, and the single breed slot occupies 66
                // and 67.
                traceabilityFile.CategoryNumber = EncodeHelper.HexBigEndianToInt(bytesTmp);

                bytesTmp = new byte[2];
                for (int j = 0; j < 2; j++)
                    bytesTmp[j] = (bytes[i++]);
                // Breed is read big-endian, as the encoder writes it.
                traceabilityFile.Breeds.Add(EncodeHelper.HexBigEndianToInt(bytesTmp));

                strTmp = string.Empty;
                bytesTmp = new byte[30];
                for (int j = 0; j < 30; j++)
                    bytesTmp[j] = (bytes[i++]);
                strTmp = EncodeHelper.BytesToString(bytesTmp, this.CharacterEncoding);
                // The lot number occupies offsets 68 to 97, and the contact reference below
                // occupies 98 to 107.
                traceabilityFile.LotNumber = strTmp.TrimEnd('\0');

                strTmp = string.Empty;
                bytesTmp = new byte[10];
                for (int j = 0; j < 10; j++)
                    bytesTmp[j] = (bytes[i++]);
                strTmp = EncodeHelper.BytesToString(bytesTmp, this.CharacterEncoding);
                traceabilityFile.ContactReference = strTmp.TrimEnd('\0');

                bytesTmp = new byte[4];
                for (int j = 0; j < 4; j++)
                    bytesTmp[j] = (bytes[i++]);
                // The eat date occupies offsets 108 to 111 and uses the same last-six-digit parse
                // and MinValue fallback as the reference date.
                dt = EncodeHelper.BCDToString(bytesTmp);
                try
                {
                    traceabilityFile.EatDate = DateTime.ParseExact(dt.Substring(dt.Length - 6), "ddMMyy", CultureInfo.InvariantCulture);
                }
                catch
                {
                    traceabilityFile.EatDate = DateTime.MinValue;
                }

                bytesTmp = new byte[4];
                for (int j = 0; j < 4; j++)
                    bytesTmp[j] = (bytes[i++]);
                // The weight occupies offsets 112 to 115 as 4 BCD bytes; the date attribute at 116
                // to 119 is skipped next.
                traceabilityFile.Weight = EncodeHelper.BCDToInt(bytesTmp);

                //DDMMYY attribute
                i += 4;

                strTmp = string.Empty;
                bytesTmp = new byte[30];
                for (int j = 0; j < 30; j++)
                    bytesTmp[j] = (bytes[i++]);
                strTmp = EncodeHelper.BytesToString(bytesTmp, this.CharacterEncoding);
                // The four 30-byte supplier texts occupy offsets 120 to 239 in the order code,
                // name, address 1, address 2.
                traceabilityFile.SupplierCode = strTmp.TrimEnd('\0');

                strTmp = string.Empty;
                bytesTmp = new byte[30];
                for (int j = 0; j < 30; j++)
                    bytesTmp[j] = (bytes[i++]);
                strTmp = EncodeHelper.BytesToString(bytesTmp, this.CharacterEncoding);
                traceabilityFile.SupplierName = strTmp.TrimEnd('\0');

                strTmp = string.Empty;
                bytesTmp = new byte[30];
                for (int j = 0; j < 30; j++)
                    bytesTmp[j] = (bytes[i++]);
                strTmp = EncodeHelper.BytesToString(bytesTmp, this.CharacterEncoding);
                traceabilityFile.SupplierAddress1 = strTmp.TrimEnd('\0');

                strTmp = string.Empty;
                bytesTmp = new byte[30];
                for (int j = 0; j < 30; j++)
                    bytesTmp[j] = (bytes[i++]);
                strTmp = EncodeHelper.BytesToString(bytesTmp, this.CharacterEncoding);
                traceabilityFile.SupplierAddress2 = strTmp.TrimEnd('\0');

                //Departure Country
                i += 2;

                //Destination Country
                i += 2;

                //Species
                i += 2;

                //Carcase Class
                i += 2;

                //Stamp
                i += 4;

                // Reached after skipping 12 bytes at offsets 240 to 251. The ear tag occupies 252
                // to 281, so a complete block needs 282 bytes; the 16 reserve bytes the encoder
                // appends are never read.
                strTmp = string.Empty;
                bytesTmp = new byte[30];
                for (int j = 0; j < 30; j++)
                    bytesTmp[j] = (bytes[i++]);
                strTmp = EncodeHelper.BytesToString(bytesTmp, this.CharacterEncoding);
                traceabilityFile.EarTag = strTmp.TrimEnd('\0');
            }
            catch (Exception ex)
            {
                // A block shorter than 282 bytes throws IndexOutOfRangeException at the first
                // missing byte. The catch stores that position from i together with the exception
                // text.
                traceabilityFile.IsCorrupted = true;
                traceabilityFile.CorruptedInfo = "i: " + i + " - " + ex;
            }

            return traceabilityFile;
        }
    }
}
