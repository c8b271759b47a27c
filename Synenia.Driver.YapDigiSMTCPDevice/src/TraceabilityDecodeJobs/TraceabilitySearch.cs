/*
 * Converts one traceability record between a fixed 298-byte device layout and a
 * YapDigiTraceabilityFile. The decoder moves a single cursor through the buffer in exactly the
 * order the encoder writes with offset, so adding, removing or resizing a field means changing
 * both methods identically. Numbers and dates are BCD, codes are two-byte big-endian values, and
 * text fields have fixed widths. Several gaps are skipped by both sides without being read or
 * written. The encoder back-fills the two length bytes after everything else, and the decoder
 * records failures on the file instead of throwing.
 */
using System;
using System.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace TraceabilityDecodeJobs
{
    /// <summary>
    /// Traceability Search.
    /// </summary>
    sealed class TraceabilityDecodeJob : YapDigiSMTCPAbstractDecodeJob
    {
        /// <summary>
        /// Creates an instance of <see cref="TraceabilityDecodeJob"/>
        /// </summary>
        /// <param name="device">The device calling this job.</param>
        public TraceabilityDecodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Process (decode) file from the device.
        /// </summary>
        /// <param name="data">The data from the device.</param>
        /// <returns>The file decoded.</returns>
        public override YapDigiAbstractFile ProcessJob(byte[] data)
        {
            YapDigiTraceabilityFile file = new YapDigiTraceabilityFile();
            int i = 0;
            try
            {
                {
                    int gaTemp;
                    {
                        byte[] bTemp = new byte[4];
                        bTemp[0] = data[i++];
                        bTemp[1] = data[i++];
                        bTemp[2] = data[i++];
                        bTemp[3] = data[i++];
                        // Byte offsets 0–3 hold the record number as four BCD bytes.
                        file.Number = BCDToInt(bTemp);
                        // Offsets 4–5 hold the record length, high byte first; the encoder always
                        // writes 298 here. The decoder just steps past it.
                        gaTemp = (data[i++]<<8) + data[i++];
                        bTemp = new byte[2];
                        bTemp[0] = data[i++];
                        bTemp[1] = data[i++];
                        // Offsets 6–17 hold six two-byte big-endian codes in a fixed order: born
                        // country, fattening country, slaughterhouse, slaughter country, cutting
                        // hall, cutting country.
                        file.BornCountry = HexBigEndianToInt(bTemp);
                        bTemp = new byte[2];
                        bTemp[0] = data[i++];
                        bTemp[1] = data[i++];
                        // Only one fattening country travels in the record, and it is appended to
                        // the file's list. The cutting hall and cutting country lists below work
                        // the same way.
                        file.FattenCountries.Add(HexBigEndianToInt(bTemp));
                        bTemp = new byte[2];
                        bTemp[0] = data[i++];
                        bTemp[1] = data[i++];
                        file.Slaughterhouse = HexBigEndianToInt(bTemp);
                        bTemp = new byte[2];
                        bTemp[0] = data[i++];
                        bTemp[1] = data[i++];
                        file.SlaughterCountry = HexBigEndianToInt(bTemp);
                        bTemp = new byte[2];
                        bTemp[0] = data[i++];
                        bTemp[1] = data[i++];
                        file.CuttingHalls.Add(HexBigEndianToInt(bTemp));
                        bTemp = new byte[2];
                        bTemp[0] = data[i++];
                        bTemp[1] = data[i++];
                        file.CuttingCountries.Add(HexBigEndianToInt(bTemp));
                        bTemp = new byte[4];
                        bTemp[0] = data[i++];
                        bTemp[1] = data[i++];
                        bTemp[2] = data[i++];
                        bTemp[3] = data[i++];
                        {
                            // Offsets 18–21 are turned into a digit string, and only its last six
                            // characters are parsed as ddMMyy. The invariant culture's calendar
                            // decides the century for the two-digit year.
                            string sTemp = BCDToString(bTemp);
                            try
                            {
                                file.ReferenceDate = DateTime.ParseExact(sTemp.Substring(sTemp.Length - 6), "ddMMyy", System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                // A day or month out of range, or a string shorter than six
                                // characters, is caught here. The result is DateTime.MinValue,
                                // without marking the whole record corrupted.
                                file.ReferenceDate = DateTime.MinValue;
                            }
                        }
                        bTemp = new byte[2];
                        bTemp[0] = data[i++];
                        bTemp[1] = data[i++];
                        // Country of origin sits at offsets 22–23.
                        file.CountryOfOrigin = HexBigEndianToInt(bTemp);
                        {
                            string sTemp = String.Empty;
                            // The reference code is 20 bytes of text at offsets 24–43, trimmed of
                            // the NUL padding left by the encoder.
                            bTemp = new byte[20];
                            for (int a = 0 ; a < 20 ; a++)
                            {
                                bTemp[a] = data[i++];
                            }
                            sTemp = BytesToString(bTemp);
                            file.ReferenceCode = sTemp.TrimEnd(new char[] { (Char)0 });
                        }
                        // The reference type is one byte at offset 44, so its range is 0–255. Both
                        // jobs pass over the byte at offset 45.
                        file.ReferenceType = (int)data[i++];
                        i++;
                        bTemp = new byte[2];
                        bTemp[0] = data[i++];
                        bTemp[1] = data[i++];
                        // Trace link is at 46–47, followed by a 14-byte GTIN text field at 48–61.
                        file.TraceLink = HexBigEndianToInt(bTemp);
                        {
                            string sTemp = String.Empty;
                            bTemp = new byte[14];
                            for (int a = 0 ; a < 14 ; a++)
                            {
                                bTemp[a] = data[i++];
                            }
                            sTemp = BytesToString(bTemp);
                            file.GTINNumber = sTemp.TrimEnd(new char[] { (Char)0 });
                        }
                        bTemp = new byte[2];
                        bTemp[0] = data[i++];
                        bTemp[1] = data[i++];
                        // Kind, category and breed are two-byte big-endian codes at 62–67 here,
                        // while the standalone kind and category records store their numbers as
                        // four BCD bytes.
                        file.KindNumber = HexBigEndianToInt(bTemp);
                        bTemp = new byte[2];
                        bTemp[0] = data[i++];
                        bTemp[1] = data[i++];
                        file.CategoryNumber = HexBigEndianToInt(bTemp);
                        bTemp = new byte[2];
                        bTemp[0] = data[i++];
                        bTemp[1] = data[i++];
                        // The breed is read big-endian, as the encoder writes it.
                        file.Breeds.Add(HexBigEndianToInt(bTemp));
                        {
                            string sTemp = String.Empty;
                            // The lot number takes 30 bytes at 68–97, and the contact reference 10
                            // bytes at 98–107.
                            bTemp = new byte[30];
                            for (int a = 0 ; a < 30 ; a++)
                            {
                                bTemp[a] = data[i++];
                            }
                            sTemp = BytesToString(bTemp);
                            file.LotNumber = sTemp.TrimEnd(new char[] { (Char)0 });
                        }
                        {
                            string sTemp = String.Empty;
                            bTemp = new byte[10];
                            for (int a = 0 ; a < 10 ; a++)
                            {
                                bTemp[a] = data[i++];
                            }
                            sTemp = BytesToString(bTemp);
                            file.ContactReference = sTemp.TrimEnd(new char[] { (Char)0 });
                        }
                        // The eat date at 108–111 is decoded like the reference date, with the
                        // same DateTime.MinValue fallback.
                        bTemp = new byte[4];
                        bTemp[0] = data[i++];
                        bTemp[1] = data[i++];
                        bTemp[2] = data[i++];
                        bTemp[3] = data[i++];
                        {
                            string sTemp = BCDToString(bTemp);
                            try
                            {
                                file.EatDate = DateTime.ParseExact(sTemp.Substring(sTemp.Length - 6), "ddMMyy", System.Globalization.CultureInfo.InvariantCulture);
                            }
                            catch
                            {
                                file.EatDate = DateTime.MinValue;
                            }
                        }
                        bTemp = new byte[4];
                        bTemp[0] = data[i++];
                        bTemp[1] = data[i++];
                        bTemp[2] = data[i++];
                        bTemp[3] = data[i++];
                        // Weight is four BCD bytes at 112–115. The next four bytes, 116–119, are
                        // skipped by both jobs.
                        file.Weight = BCDToInt(bTemp);
                        i += 4;
                        {
                            string sTemp = String.Empty;
                            // Four 30-byte supplier text fields follow at 120–239: code, name and
                            // two address lines.
                            bTemp = new byte[30];
                            for (int a = 0 ; a < 30 ; a++)
                            {
                                bTemp[a] = data[i++];
                            }
                            sTemp = BytesToString(bTemp);
                            file.SupplierCode = sTemp.TrimEnd(new char[] { (Char)0 });
                        }
                        {
                            string sTemp = String.Empty;
                            bTemp = new byte[30];
                            for (int a = 0 ; a < 30 ; a++)
                            {
                                bTemp[a] = data[i++];
                            }
                            sTemp = BytesToString(bTemp);
                            file.SupplierName = sTemp.TrimEnd(new char[] { (Char)0 });
                        }
                        {
                            string sTemp = String.Empty;
                            bTemp = new byte[30];
                            for (int a = 0 ; a < 30 ; a++)
                            {
                                bTemp[a] = data[i++];
                            }
                            sTemp = BytesToString(bTemp);
                            file.SupplierAddress1 = sTemp.TrimEnd(new char[] { (Char)0 });
                        }
                        {
                            string sTemp = String.Empty;
                            bTemp = new byte[30];
                            for (int a = 0 ; a < 30 ; a++)
                            {
                                bTemp[a] = data[i++];
                            }
                            sTemp = BytesToString(bTemp);
                            file.SupplierAddress2 = sTemp.TrimEnd(new char[] { (Char)0 });
                        }
                        // Offsets 240–251 are stepped over in the same 2, 2, 2, 2, 4 groups that
                        // the encoder skips, and no property is filled from them.
                        i += 2;
                        i += 2;
                        i += 2;
                        i += 2;
                        i += 4;
                        {
                            string sTemp = String.Empty;
                            // The ear tag at 252–281 is the last field read. Decoding ends at 282,
                            // so the 16 trailing bytes counted by the encoder are never examined.
                            bTemp = new byte[30];
                            for (int a = 0 ; a < 30 ; a++)
                            {
                                bTemp[a] = data[i++];
                            }
                            sTemp = BytesToString(bTemp);
                            file.EarTag = sTemp.TrimEnd(new char[] { (Char)0 });
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception, for example data shorter than 282 bytes, marks the record
                // corrupted and keeps the fields already decoded. Date parse errors never reach
                // this handler.
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
            }
            return file;
        }
    }
}

namespace TraceabilityEncodeJobs
{
    /// <summary>
    /// Traceability Search.
    /// </summary>
    sealed class TraceabilityEncodeJob : YapDigiSMTCPAbstractEncodeJob
    {
        /// <summary>
        /// Creates an instance of <see cref="TraceabilityEncodeJob"/>
        /// </summary>
        /// <param name="device">The device calling this job.</param>
        public TraceabilityEncodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Process (encode) file for the device.
        /// </summary>
        /// <param name="source">The file.</param>
        /// <param name="data">The data for the device.</param>
        /// <param name="offset">Current offset.</param>
        public override void ProcessJob(YapDigiAbstractFile source, ref byte[] data, ref int offset)
        {
            // source must be a YapDigiTraceabilityFile. With any other type the as cast gives
            // null, and the next member access throws.
            YapDigiTraceabilityFile file = source as YapDigiTraceabilityFile;
            // The start position is kept so that the length can be computed as offset - sOffset at
            // the end. data must have 298 bytes available from offset, or an index past its end
            // throws.
            int sOffset = offset;
            byte[] bTemp = IntToBCD(file.Number, 4);
            data[offset++] = bTemp[0];
            data[offset++] = bTemp[1];
            data[offset++] = bTemp[2];
            data[offset++] = bTemp[3];
            // The length slot at offsets 4–5 is reserved now and filled after all fields.
            int lenoffset = offset;
            offset++;
            offset++;
            bTemp = IntToHexBigEndian(file.BornCountry, 2);
            data[offset++] = bTemp[0];
            data[offset++] = bTemp[1];
            // An empty FattenCountries list still takes its 2 bytes, like the cutting lists below.
            if (file.FattenCountries.Count > 0)
            {
                // Only element 0 is written; further list entries are not part of the record.
                bTemp = IntToHexBigEndian(file.FattenCountries[0], 2);
                data[offset++] = bTemp[0];
                data[offset++] = bTemp[1];
            }
            else
            {
                offset += 2;
            }
            bTemp = IntToHexBigEndian(file.Slaughterhouse, 2);
            data[offset++] = bTemp[0];
            data[offset++] = bTemp[1];
            bTemp = IntToHexBigEndian(file.SlaughterCountry, 2);
            data[offset++] = bTemp[0];
            data[offset++] = bTemp[1];
            // The same rule applies to the cutting hall and cutting country lists: the first
            // element, or two untouched bytes when the list is empty.
            if (file.CuttingHalls.Count > 0)
            {
                bTemp = IntToHexBigEndian(file.CuttingHalls[0], 2);
                data[offset++] = bTemp[0];
                data[offset++] = bTemp[1];
            }
            else
            {
                offset += 2;
            }
            if (file.CuttingCountries.Count > 0)
            {
                bTemp = IntToHexBigEndian(file.CuttingCountries[0], 2);
                data[offset++] = bTemp[0];
                data[offset++] = bTemp[1];
            }
            else
            {
                offset += 2;
            }
            // The date is formatted as ddMMyy and packed into four BCD bytes. The decoder reads
            // back the last six digits, and the time of day is not stored.
            bTemp = StringToBCD(file.ReferenceDate.ToString("ddMMyy"), 4);
            data[offset++] = bTemp[0];
            data[offset++] = bTemp[1];
            data[offset++] = bTemp[2];
            data[offset++] = bTemp[3];
            bTemp = IntToHexBigEndian(file.CountryOfOrigin, 2);
            data[offset++] = bTemp[0];
            data[offset++] = bTemp[1];
            {
                // Text goes in byte by byte up to the field width of 20. Longer text is cut, and a
                // shorter one leaves the remaining positions as they are in data, which are zeros
                // in a fresh array that the decoder trims.
                string sTemp = file.ReferenceCode;
                bTemp = StringToBytes(sTemp);
                int c = bTemp.Length;
                for (int a = 0 ; a < 20 ; a++)
                {
                    if (a < c)
                    {
                        data[offset++] = bTemp[a];
                    }
                    else
                    {
                        offset++;
                    }
                }
            }
            // The byte cast keeps only the low eight bits, so 300 is stored as 44. The following
            // byte at offset 45 is left untouched.
            data[offset++] = (byte)file.ReferenceType;
            offset++;
            bTemp = IntToHexBigEndian(file.TraceLink, 2);
            data[offset++] = bTemp[0];
            data[offset++] = bTemp[1];
            {
                // GTIN is a fixed 14-byte field at 48–61, truncated or padded like the reference
                // code.
                string sTemp = file.GTINNumber;
                bTemp = StringToBytes(sTemp);
                int c = bTemp.Length;
                for (int a = 0 ; a < 14 ; a++)
                {
                    if (a < c)
                    {
                        data[offset++] = bTemp[a];
                    }
                    else
                    {
                        offset++;
                    }
                }
            }
            // Kind and category are written as two-byte big-endian values, matching the decoder at
            // 62–65.
            bTemp = IntToHexBigEndian(file.KindNumber, 2);
            data[offset++] = bTemp[0];
            data[offset++] = bTemp[1];
            bTemp = IntToHexBigEndian(file.CategoryNumber, 2);
            data[offset++] = bTemp[0];
            data[offset++] = bTemp[1];
            // Only the first breed is written, at 66–67. An empty list leaves those two bytes
            // untouched.
            if (file.Breeds.Any())
            {
                bTemp = IntToHexBigEndian(file.Breeds[0], 2);
                data[offset++] = bTemp[0];
                data[offset++] = bTemp[1];
            }
            else
            {
                offset += 2;
            }
            {
                // Lot number takes 30 bytes and contact reference 10 bytes, both truncated or
                // padded to width.
                string sTemp = file.LotNumber;
                bTemp = StringToBytes(sTemp);
                int c = bTemp.Length;
                for (int a = 0 ; a < 30 ; a++)
                {
                    if (a < c)
                    {
                        data[offset++] = bTemp[a];
                    }
                    else
                    {
                        offset++;
                    }
                }
            }
            {
                string sTemp = file.ContactReference;
                bTemp = StringToBytes(sTemp);
                int c = bTemp.Length;
                for (int a = 0 ; a < 10 ; a++)
                {
                    if (a < c)
                    {
                        data[offset++] = bTemp[a];
                    }
                    else
                    {
                        offset++;
                    }
                }
            }
            // Eat date is packed the same way as the reference date, as six ddMMyy digits in four
            // BCD bytes.
            bTemp = StringToBCD(file.EatDate.ToString("ddMMyy"), 4);
            data[offset++] = bTemp[0];
            data[offset++] = bTemp[1];
            data[offset++] = bTemp[2];
            data[offset++] = bTemp[3];
            bTemp = IntToBCD(file.Weight, 4);
            data[offset++] = bTemp[0];
            data[offset++] = bTemp[1];
            data[offset++] = bTemp[2];
            data[offset++] = bTemp[3];
            // Offsets 116–119 after the weight are skipped, matching the decoder's i += 4.
            offset += 4;
            {
                string sTemp = file.SupplierCode;
                bTemp = StringToBytes(sTemp);
                int c = bTemp.Length;
                for (int a = 0 ; a < 30 ; a++)
                {
                    if (a < c)
                    {
                        data[offset++] = bTemp[a];
                    }
                    else
                    {
                        offset++;
                    }
                }
            }
            {
                string sTemp = file.SupplierName;
                bTemp = StringToBytes(sTemp);
                int c = bTemp.Length;
                for (int a = 0 ; a < 30 ; a++)
                {
                    if (a < c)
                    {
                        data[offset++] = bTemp[a];
                    }
                    else
                    {
                        offset++;
                    }
                }
            }
            {
                string sTemp = file.SupplierAddress1;
                bTemp = StringToBytes(sTemp);
                int c = bTemp.Length;
                for (int a = 0 ; a < 30 ; a++)
                {
                    if (a < c)
                    {
                        data[offset++] = bTemp[a];
                    }
                    else
                    {
                        offset++;
                    }
                }
            }
            {
                string sTemp = file.SupplierAddress2;
                bTemp = StringToBytes(sTemp);
                int c = bTemp.Length;
                for (int a = 0 ; a < 30 ; a++)
                {
                    if (a < c)
                    {
                        data[offset++] = bTemp[a];
                    }
                    else
                    {
                        offset++;
                    }
                }
            }
            // Offsets 240–251 are left as they are in data. These skips must stay in step with the
            // decoder's identical jumps.
            offset += 2;
            offset += 2;
            offset += 2;
            offset += 2;
            offset += 4;
            {
                string sTemp = file.EarTag;
                bTemp = StringToBytes(sTemp);
                int c = bTemp.Length;
                for (int a = 0 ; a < 30 ; a++)
                {
                    if (a < c)
                    {
                        data[offset++] = bTemp[a];
                    }
                    else
                    {
                        offset++;
                    }
                }
            }
            // Sixteen trailing bytes at 282–297 are counted in the record but never written, and
            // the decoder never reads them.
            offset += 16;
            // The length is always 298 (0x01 0x2A, high byte first), whatever the text lengths,
            // because every field has a fixed width.
            bTemp = IntToHexBigEndian(offset - sOffset, 2);
            data[lenoffset++] = bTemp[0];
            data[lenoffset] = bTemp[1];
        }
    }
}
