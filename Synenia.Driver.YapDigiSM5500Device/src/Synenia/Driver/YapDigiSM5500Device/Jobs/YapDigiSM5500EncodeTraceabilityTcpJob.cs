/*
 * Encodes a YapDigiTraceabilityFile as a fixed-layout record written into the caller's buffer from
 * position i. Fields go in the order and widths that the decode job reads. Numbers are written as
 * 4-byte BCD or 2-byte big-endian values, dates as 4 BCD bytes of ddMMyy, and texts as fixed-width
 * fields encoded with the device's CharacterEncoding. Unused fields, empty lists and text padding
 * are skipped rather than written, so those bytes keep the buffer's prior contents. The size word
 * is reserved near the start and filled in once the record's end is known. The buffer needs at
 * least 298 free bytes from i.
 */
using System;
using System.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Exceptions;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSM5500Device.Enums;
using Synenia.Driver.YapDigiSM5500Device.Jobs.PLU;
using Synenia.Driver.YapDigiSM5500Device.Jobs.PLU.Partials;
using Synenia.Driver.YapDigiSM5500Device.Mappers;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    internal sealed class YapDigiSM5500EncodeTraceabilityTcpJob : YapDigiSM5500AbstractEncodeJob
    {
        public YapDigiSM5500EncodeTraceabilityTcpJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Process the supported file
        /// </summary>
        /// <param name="supportedFile">Supported file to process</param>
        /// <param name="buffer">Buffer to process</param>
        /// <param name="i">I</param>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            var traceabilityFile = supportedFile as YapDigiTraceabilityFile;

            // Start of this record. The size written at the end is measured from here, so data
            // before i in the buffer is not counted.
            var traceabilityStartIndex = i;

            //--------------------------------------------------
            //  11 - Traceability No. (4 bytes)
            //--------------------------------------------------
            var bytesTmp = EncodeHelper.IntToBCD(traceabilityFile.Number, 4);
            // Relative offsets 0 to 3; all offsets in the comments below are counted from
            // traceabilityStartIndex.
            buffer[i++] = bytesTmp[0];
            buffer[i++] = bytesTmp[1];
            buffer[i++] = bytesTmp[2];
            buffer[i++] = bytesTmp[3];

            //--------------------------------------------------
            //  14 - Traceability Size (2 bytes)
            //--------------------------------------------------
            var traceabilityByteSize = i;
            // Only the position of offsets 4 and 5 is remembered. Both bytes stay unwritten until
            // the total length is known at the end.
            i += 1;
            i += 1;

            //--------------------------------------------------
            //  16 - Born Country(2 Bytes)
            //--------------------------------------------------
            bytesTmp = EncodeHelper.IntToHexBigEndian(traceabilityFile.BornCountry, 2);
            // Offsets 6 and 7.
            buffer[i++] = bytesTmp[0];
            buffer[i++] = bytesTmp[1];

            //--------------------------------------------------
            //  18 - Fattened Country (2 Bytes)
            //--------------------------------------------------
            if (traceabilityFile.FattenCountries.Count > 0)
            {
                // Only the first list entry is encoded. An empty list leaves offsets 8 and 9
                // unwritten; the cutting hall and cutting country slots below follow the same
                // rule.
                bytesTmp = EncodeHelper.IntToHexBigEndian(traceabilityFile.FattenCountries[0], 2);
                buffer[i++] = bytesTmp[0];
                buffer[i++] = bytesTmp[1];
            }
            else
            {
                i += 1;
                i += 1;
            }

            //--------------------------------------------------
            //  20 - Slaughterhouse (2 Bytes)
            //--------------------------------------------------
            bytesTmp = EncodeHelper.IntToHexBigEndian(traceabilityFile.Slaughterhouse, 2);
            // Slaughterhouse at offsets 10 and 11, slaughter country at 12 and 13.
            buffer[i++] = bytesTmp[0];
            buffer[i++] = bytesTmp[1];

            //--------------------------------------------------
            //  22 - Slaughter Country (2 Bytes)
            //--------------------------------------------------
            bytesTmp = EncodeHelper.IntToHexBigEndian(traceabilityFile.SlaughterCountry, 2);
            buffer[i++] = bytesTmp[0];
            buffer[i++] = bytesTmp[1];

            //--------------------------------------------------
            //  24 - Cutting Hall (2 Bytes)
            //--------------------------------------------------
            if (traceabilityFile.CuttingHalls.Count > 0)
            {
                // Offsets 14 and 15.
                bytesTmp = EncodeHelper.IntToHexBigEndian(traceabilityFile.CuttingHalls[0], 2);
                buffer[i++] = bytesTmp[0];
                buffer[i++] = bytesTmp[1];
            }
            else
            {
                i += 1;
                i += 1;
            }
            //--------------------------------------------------
            //  26 - Cutting Country (2 Bytes)
            //--------------------------------------------------
            if (traceabilityFile.CuttingCountries.Count > 0)
            {
                // Offsets 16 and 17.
                bytesTmp = EncodeHelper.IntToHexBigEndian(traceabilityFile.CuttingCountries[0], 2);
                buffer[i++] = bytesTmp[0];
                buffer[i++] = bytesTmp[1];
            }
            else
            {
                i += 1;
                i += 1;
            }

            //--------------------------------------------------
            //  28 - Reference Date (4 Bytes)
            //--------------------------------------------------
            bytesTmp = EncodeHelper.StringToBCD(traceabilityFile.ReferenceDate.ToString("ddMMyy"), 4);
            // Offsets 18 to 21 hold six ddMMyy digits packed into 4 BCD bytes, and the decoder
            // reads back only the last six digits. DateTime.MinValue, which the decoder uses for
            // unreadable dates, is written as 010101.
            buffer[i++] = bytesTmp[0];
            buffer[i++] = bytesTmp[1];
            buffer[i++] = bytesTmp[2];
            buffer[i++] = bytesTmp[3];

            //--------------------------------------------------
            //  34 - Country of Origin (2 Bytes)
            //--------------------------------------------------
            bytesTmp = EncodeHelper.IntToHexBigEndian(traceabilityFile.CountryOfOrigin, 2);
            // Offsets 22 and 23.
            buffer[i++] = bytesTmp[0];
            buffer[i++] = bytesTmp[1];

            //--------------------------------------------------
            //  36 - Reference(20 Bytes)
            //--------------------------------------------------
            bytesTmp = EncodeHelper.StringToBytes(traceabilityFile.ReferenceCode, this.CharacterEncoding);
            // Offsets 24 to 43. Text longer than 20 bytes is cut off, and shorter text leaves the
            // remaining bytes unwritten. Example: an 8-byte reference writes 8 bytes and skips 12.
            var bytesTmpLength = bytesTmp.Length;
            for (int j = 0; j < 20; j++)
            {
                if (j < bytesTmpLength)
                    buffer[i++] = bytesTmp[j];
                else
                    i += 1;
            }

            //--------------------------------------------------
            //  56 - Reference Type (1 Byte)
            //--------------------------------------------------
            buffer[i++] = (byte)traceabilityFile.ReferenceType;

            //--------------------------------------------------
            //  57 - Attribute (1 Byte)
            //--------------------------------------------------
            i += 1;

            //--------------------------------------------------
            //  60 - Trace Link (2 Bytes)
            //--------------------------------------------------
            bytesTmp = EncodeHelper.IntToHexBigEndian(traceabilityFile.TraceLink, 2);
            // Offset 44 received the reference type cast to a byte, which in the default unchecked
            // context keeps only the low 8 bits, so 300 would become 44. Offset 45 was skipped,
            // and the trace link fills 46 and 47.
            buffer[i++] = bytesTmp[0];
            buffer[i++] = bytesTmp[1];

            //--------------------------------------------------
            //  62 - GTIN Number (14 Byes)
            //--------------------------------------------------
            bytesTmp = EncodeHelper.StringToBytes(traceabilityFile.GTINNumber, this.CharacterEncoding);
            // Offsets 48 to 61, truncated or left unpadded like the reference.
            bytesTmpLength = bytesTmp.Length;
            for (int j = 0; j < 14; j++)
            {
                if (j < bytesTmpLength)
                    buffer[i++] = bytesTmp[j];
                else
                    i += 1;
            }

            //--------------------------------------------------
            //  68 - Kind No. (2 Bytes)
            //--------------------------------------------------
            bytesTmp = EncodeHelper.IntToHexBigEndian(traceabilityFile.KindNumber, 2);
            // Offsets 62 and 63.
            buffer[i++] = bytesTmp[0];
            buffer[i++] = bytesTmp[1];

            //--------------------------------------------------
            //  70 - Category No. (2 Bytes)
            //--------------------------------------------------
            bytesTmp = EncodeHelper.IntToHexBigEndian(traceabilityFile.CategoryNumber, 2);
            // Offsets 64 and 65.
            buffer[i++] = bytesTmp[0];
            buffer[i++] = bytesTmp[1];

            //--------------------------------------------------
            //  72 - Breed 1 (2 Bytes)
            //--------------------------------------------------
            if (traceabilityFile.Breeds.Any())
            {
                // Written big-endian, as the decode job reads it.
                bytesTmp = EncodeHelper.IntToHexBigEndian(traceabilityFile.Breeds[0], 2);
                // Offsets 66 and 67. Only the first breed is sent, and an empty list leaves both
                // bytes unwritten.
                buffer[i++] = bytesTmp[0];
                buffer[i++] = bytesTmp[1];
            }
            else
            {
                i += 1;
                i += 1;
            }

            //--------------------------------------------------
            //  74 - Lot No 1-5 (30 Bytes)
            //--------------------------------------------------
            bytesTmp = EncodeHelper.StringToBytes(traceabilityFile.LotNumber, this.CharacterEncoding);
            // Offsets 68 to 97. Text longer than 30 bytes is cut off.
            bytesTmpLength = bytesTmp.Length;
            for (int j = 0; j < 30; j++)
            {
                if (j < bytesTmpLength)
                    buffer[i++] = bytesTmp[j];
                else
                    i += 1;
            }

            //--------------------------------------------------
            //  104 - Contact Reference (10 Bytes)
            //--------------------------------------------------
            bytesTmp = EncodeHelper.StringToBytes(traceabilityFile.ContactReference, this.CharacterEncoding);
            // Offsets 98 to 107. Text longer than 10 bytes is cut off.
            bytesTmpLength = bytesTmp.Length;
            for (int j = 0; j < 10; j++)
            {
                if (j < bytesTmpLength)
                    buffer[i++] = bytesTmp[j];
                else
                    i += 1;
            }

            //--------------------------------------------------
            //  114 - Eat Date (4 Bytes)
            //--------------------------------------------------
            bytesTmp = EncodeHelper.StringToBCD(traceabilityFile.EatDate.ToString("ddMMyy"), 4);
            // Offsets 108 to 111, packed the same way as the reference date.
            buffer[i++] = bytesTmp[0];
            buffer[i++] = bytesTmp[1];
            buffer[i++] = bytesTmp[2];
            buffer[i++] = bytesTmp[3];

            //--------------------------------------------------
            //  118 - Weight (4 Bytes)
            //--------------------------------------------------
            bytesTmp = EncodeHelper.IntToBCD(traceabilityFile.Weight, 4);
            // Offsets 112 to 115 as 4 BCD bytes. The date attribute at 116 to 119 is then skipped.
            buffer[i++] = bytesTmp[0];
            buffer[i++] = bytesTmp[1];
            buffer[i++] = bytesTmp[2];
            buffer[i++] = bytesTmp[3];

            //--------------------------------------------------
            //  122 - Date (4 Bytes)
            //--------------------------------------------------
            i += 4; //Default values

            //--------------------------------------------------
            //  126 - Supplier Code(30 Bytes)
            //--------------------------------------------------
            bytesTmp = EncodeHelper.StringToBytes(traceabilityFile.SupplierCode, this.CharacterEncoding);
            // Offsets 120 to 149.
            bytesTmpLength = bytesTmp.Length;
            for (int j = 0; j < 30; j++)
            {
                if (j < bytesTmpLength)
                    buffer[i++] = bytesTmp[j];
                else
                    i += 1;
            }

            //--------------------------------------------------
            //  156 - Supplier Name(30 Bytes)
            //--------------------------------------------------
            bytesTmp = EncodeHelper.StringToBytes(traceabilityFile.SupplierName, this.CharacterEncoding);
            // Offsets 150 to 179.
            bytesTmpLength = bytesTmp.Length;
            for (int j = 0; j < 30; j++)
            {
                if (j < bytesTmpLength)
                    buffer[i++] = bytesTmp[j];
                else
                    i += 1;
            }

            //--------------------------------------------------
            //  186 - Supplier Address 1 (30 Bytes)
            //--------------------------------------------------
            bytesTmp = EncodeHelper.StringToBytes(traceabilityFile.SupplierAddress1, this.CharacterEncoding);
            // Offsets 180 to 209.
            bytesTmpLength = bytesTmp.Length;
            for (int j = 0; j < 30; j++)
            {
                if (j < bytesTmpLength)
                    buffer[i++] = bytesTmp[j];
                else
                    i += 1;
            }

            //--------------------------------------------------
            //  216 - Supplier Address 2 (30 Bytes)
            //--------------------------------------------------
            bytesTmp = EncodeHelper.StringToBytes(traceabilityFile.SupplierAddress2, this.CharacterEncoding);
            // Offsets 210 to 239. The next 12 bytes (240 to 251) are skipped.
            bytesTmpLength = bytesTmp.Length;
            for (int j = 0; j < 30; j++)
            {
                if (j < bytesTmpLength)
                    buffer[i++] = bytesTmp[j];
                else
                    i += 1;
            }

            //--------------------------------------------------
            //  246 - Departure Country
            //--------------------------------------------------
            i += 2;

            //--------------------------------------------------
            //  248 - Destination Country
            //--------------------------------------------------
            i += 2;

            //--------------------------------------------------
            //  250 - Species
            //--------------------------------------------------
            i += 2;

            //--------------------------------------------------
            //  252 - Carcass Class
            //--------------------------------------------------
            i += 2;

            //--------------------------------------------------
            //  254 - Stamp
            //--------------------------------------------------
            i += 4;

            //--------------------------------------------------
            //  258 - Ear Tag Number (30 Bytes)
            //--------------------------------------------------
            bytesTmp = EncodeHelper.StringToBytes(traceabilityFile.EarTag, this.CharacterEncoding);
            // Offsets 252 to 281. The 16 reserve bytes that follow end the record at offset 298.
            bytesTmpLength = bytesTmp.Length;
            for (int j = 0; j < 30; j++)
            {
                if (j < bytesTmpLength)
                    buffer[i++] = bytesTmp[j];
                else
                    i += 1;
            }

            //--------------------------------------------------
            //  288 – Reserve
            //--------------------------------------------------
            i += 16;

            //--------------------------------------------------
            //  Set the traceability file size
            //--------------------------------------------------
            bytesTmp = EncodeHelper.IntToHexBigEndian(i - traceabilityStartIndex, 2);
            // The size covers the whole record, including the number, the size word itself and the
            // reserve: 298 bytes, written with IntToHexBigEndian into offsets 4 and 5. i is left
            // at the start plus 298 for the caller.
            buffer[traceabilityByteSize++] = bytesTmp[0];
            buffer[traceabilityByteSize] = bytesTmp[1];
        }
    }
}
