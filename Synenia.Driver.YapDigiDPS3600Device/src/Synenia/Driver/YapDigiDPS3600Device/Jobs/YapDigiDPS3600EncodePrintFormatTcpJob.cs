/*
 * Builds one fixed-size 955-byte print-format record and writes it to the caller's stream in a
 * single call. The method treats the incoming file as a print-format file and writes a short
 * header, the label type, gap, width and height. It then writes a long run of field slots at fixed
 * offsets, each taken from the first file field with a matching Fieldname or left as zeros. All
 * positions come from advancing one running offset, so the order and size of the slots together
 * define the byte layout. The record is padded with zeros up to offset 945 and then ends with a
 * carriage return and line feed.
 */
namespace Synenia.Driver.YapDigiDPS3600Device.Jobs
{
    using System;
    using System.IO;
    using System.Linq;
    using Synenia.Driver.YapDigiDevice;
    using Synenia.Driver.YapDigiFiles;

    /// <summary>
    /// Stateless encode job. Each call builds a fresh buffer, so calls do not share data.
    /// GetLabelType and PrintFormatFieldToBytes are not declared in this non-partial class, so they
    /// are inherited from the base job.
    /// </summary>
    internal sealed class YapDigiDPS3600EncodePrintFormatTcpJob : YapDigiDPS3600AbstractEncodeJob
    {
        /// <summary>
        /// Hands the device straight to the base class and adds no setup of its own.
        /// </summary>
        public YapDigiDPS3600EncodePrintFormatTcpJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        /// <summary>
        /// Encodes supportedFile and writes the result to dataStream. The file must be a
        /// YapDigiPrintFormatFile with a non-null Fields collection, and each matched field must
        /// convert to at least 10 or 8 bytes, depending on its slot. The stream is written to but
        /// never closed or disposed here, so the caller keeps ownership of it.
        /// </summary>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            // The 'as' cast gives null for any other file type. The first access to LabelType
            // below then throws a NullReferenceException, so a wrong file type fails before
            // anything is written to the stream.
            var transformedFile = supportedFile as YapDigiPrintFormatFile;

            // bufferOffset is the single write cursor for the whole record. Every slot's position
            // is the sum of all the sizes before it, so growing, shrinking or reordering any slot
            // shifts every later field.
            int bufferOffset = 0;
            // A new byte array starts all zero. Every slot that is skipped with 'bufferOffset +='
            // therefore goes out as zero bytes, with no explicit fill needed.
            var buffer = new byte[955];
            // Offsets 0 to 3 hold a constant four-byte header that does not depend on the file.
            buffer[bufferOffset++] = 0x01;
            buffer[bufferOffset++] = 0x00;
            buffer[bufferOffset++] = 0xAA;
            buffer[bufferOffset++] = 0x03;
            // Skips the zero bytes at offsets 4 to 16, so the label type lands at offset 17.
            bufferOffset += 13; // Fill

            // Offset 17 holds the label type code minus 50. In C#'s default unchecked context the
            // byte cast keeps only the low 8 bits. A code of 53 gives 3, 50 gives 0, and 49 gives
            // -1, which is stored as 0xFF.
            buffer[bufferOffset++] = (byte) (GetLabelType(transformedFile.LabelType) - 50);
            byte[] bytes;
            // A gap of exactly zero is replaced by 2, so the record never carries a zero gap. Any
            // other value, including negatives, goes through the rounding branch below.
            if (transformedFile.GAP == 0)
            {
                bytes = EncodeHelper.IntToHexLittleEndian(2, 2);
            }
            else
            {
                // Math.Round with zero decimals uses round-half-to-even by default. So 2.5 becomes
                // 2, 3.5 becomes 4 and 2.6 becomes 3, before the value is encoded into two bytes.
                bytes = EncodeHelper.IntToHexLittleEndian((int) Math.Round(transformedFile.GAP, 0), 2);
            }

            // The gap's two helper bytes go to offsets 18 and 19 in the order the helper returns
            // them.
            buffer[bufferOffset++] = bytes[0];
            buffer[bufferOffset++] = bytes[1];
            // Width goes to offsets 20 and 21. Unlike the gap it is cast rather than rounded, so a
            // fractional width such as 57.9 is truncated to 57.
            bytes = EncodeHelper.IntToHexLittleEndian((int) transformedFile.PrintFormatWidth, 2);
            buffer[bufferOffset++] = bytes[0];
            buffer[bufferOffset++] = bytes[1];
            // Height goes to offsets 22 and 23 and is truncated the same way as the width. The
            // field area then starts at offset 24.
            bytes = EncodeHelper.IntToHexLittleEndian((int) transformedFile.PrintFormatHeight, 2);
            buffer[bufferOffset++] = bytes[0];
            buffer[bufferOffset++] = bytes[1];

            // The loop bound is 1, so the body runs exactly once and every offset below is fixed
            // and not scaled by i.
            for (int i = 0; i < 1; i++)
            {
                // First field slot: Layer8 at offsets 24 to 33. Each lookup scans Fields from the
                // start and keeps only the first match, so a later field with the same Fieldname
                // is ignored. A missing field leaves the slot as zeros.
                var f7 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Layer8);
                if (f7 != null)
                {
                    // Only the first 10 bytes of the converted field are copied, and any extra
                    // bytes are dropped. If the conversion returns fewer than 10 bytes, indexing
                    // bytes[j] throws IndexOutOfRangeException partway through, and the stream
                    // receives nothing.
                    bytes = PrintFormatFieldToBytes(f7);
                    for (int j = 0; j < 10; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    // Skipping the full slot width keeps every later slot at its fixed offset when
                    // this field is absent.
                    bufferOffset += 10;
                }

                // Layer20 takes the 10-byte slot at offsets 34 to 43.
                var f19 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Layer20);
                if (f19 != null)
                {
                    bytes = PrintFormatFieldToBytes(f19);
                    for (int j = 0; j < 10; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 10;
                }

                // Layer13 takes the 10-byte slot at offsets 44 to 53, which closes the run of
                // 10-byte layer slots.
                var f12 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Layer13);
                if (f12 != null)
                {
                    bytes = PrintFormatFieldToBytes(f12);
                    for (int j = 0; j < 10; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 10;
                }

                // Offsets 54 and 55 always hold 0x01, 0x00 regardless of the file's fields.
                buffer[bufferOffset++] = 0x01; //Fixed
                buffer[bufferOffset++] = 0x00; //Fixed

                // From here the layer slots shrink to 8 bytes. Layer1 takes offsets 56 to 63.
                var f0 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Layer1);
                if (f0 != null)
                {
                    bytes = PrintFormatFieldToBytes(f0);
                    // As with the 10-byte slots, only the first 8 converted bytes are used. A
                    // shorter conversion result throws before the buffer is written out.
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                // Layer5 takes offsets 64 to 71. The slot order follows the record layout, not the
                // numbering of the layer names.
                var f4 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Layer5);
                if (f4 != null)
                {
                    bytes = PrintFormatFieldToBytes(f4);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                // Layer3 takes offsets 72 to 79.
                var f2 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Layer3);
                if (f2 != null)
                {
                    bytes = PrintFormatFieldToBytes(f2);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                // Layer4 takes offsets 80 to 87.
                var f3 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Layer4);
                if (f3 != null)
                {
                    bytes = PrintFormatFieldToBytes(f3);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                // Layer2 takes offsets 88 to 95.
                var f1 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Layer2);
                if (f1 != null)
                {
                    bytes = PrintFormatFieldToBytes(f1);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                // Layer15 takes offsets 96 to 103.
                var f14 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Layer15);
                if (f14 != null)
                {
                    bytes = PrintFormatFieldToBytes(f14);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                // Layer10 takes offsets 104 to 111.
                var f9 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Layer10);
                if (f9 != null)
                {
                    bytes = PrintFormatFieldToBytes(f9);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                // Layer7 takes offsets 112 to 119.
                var f6 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Layer7);
                if (f6 != null)
                {
                    bytes = PrintFormatFieldToBytes(f6);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                // Layer6 takes offsets 120 to 127.
                var f5 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Layer6);
                if (f5 != null)
                {
                    bytes = PrintFormatFieldToBytes(f5);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                // Layer9 takes offsets 128 to 135.
                var f8 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Layer9);
                if (f8 != null)
                {
                    bytes = PrintFormatFieldToBytes(f8);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                // Layer12 takes offsets 136 to 143.
                var f11 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Layer12);
                if (f11 != null)
                {
                    bytes = PrintFormatFieldToBytes(f11);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                var f21 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Layer3);
                if (f21 != null)
                {
                    bytes = PrintFormatFieldToBytes(f21);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                var f22 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Layer3);
                if (f22 != null)
                {
                    bytes = PrintFormatFieldToBytes(f22);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                // Layer14 takes offsets 160 to 167, after the two 8-byte slots at 144 and 152.
                var f13 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Layer14);
                if (f13 != null)
                {
                    bytes = PrintFormatFieldToBytes(f13);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                // Layer16 takes offsets 168 to 175.
                var f15 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Layer16);
                if (f15 != null)
                {
                    bytes = PrintFormatFieldToBytes(f15);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                // BitmapLogo takes offsets 176 to 183.
                var f33 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.BitmapLogo);
                if (f33 != null)
                {
                    bytes = PrintFormatFieldToBytes(f33);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                // BitmapApplicationIndicator takes offsets 184 to 191, which ends the 8-byte layer
                // block at 192.
                var f35 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.BitmapApplicationIndicator);
                if (f35 != null)
                {
                    bytes = PrintFormatFieldToBytes(f35);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                // Ten 8-byte slots, offsets 192 to 271, are always left as zeros.
                bufferOffset += (10*8); // Fill
                // The display-logo slot, offsets 272 to 279, is reserved but never filled by this
                // job, so it always goes out as zeros.
                bufferOffset += 8; // Display Logo

                // Item descriptors start here. ItemDescriptorN takes the 8 bytes at 280 + 8 * (N -
                // 2). ItemDescriptor2 sits at 280, and the run of descriptors 2 to 21 ends at 440.
                var f72 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.ItemDescriptor2);
                if (f72 != null)
                {
                    bytes = PrintFormatFieldToBytes(f72);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                // ItemDescriptor3 at offset 288.
                var f73 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.ItemDescriptor3);
                if (f73 != null)
                {
                    bytes = PrintFormatFieldToBytes(f73);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                var f74 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.ItemDescriptor4);
                if (f74 != null)
                {
                    bytes = PrintFormatFieldToBytes(f74);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                // ItemDescriptor5 at offset 304.
                var f75 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.ItemDescriptor5);
                if (f75 != null)
                {
                    bytes = PrintFormatFieldToBytes(f75);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                var f76 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.ItemDescriptor6);
                if (f76 != null)
                {
                    bytes = PrintFormatFieldToBytes(f76);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                // ItemDescriptor7 at offset 320, which is 280 + 8 * 5.
                var f77 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.ItemDescriptor7);
                if (f77 != null)
                {
                    bytes = PrintFormatFieldToBytes(f77);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                var f78 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.ItemDescriptor8);
                if (f78 != null)
                {
                    bytes = PrintFormatFieldToBytes(f78);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                var f79 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.ItemDescriptor9);
                if (f79 != null)
                {
                    bytes = PrintFormatFieldToBytes(f79);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                // ItemDescriptor10 at offset 344.
                var f80 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.ItemDescriptor10);
                if (f80 != null)
                {
                    bytes = PrintFormatFieldToBytes(f80);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                var f81 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.ItemDescriptor11);
                if (f81 != null)
                {
                    bytes = PrintFormatFieldToBytes(f81);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                // ItemDescriptor12 at offset 360.
                var f82 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.ItemDescriptor12);
                if (f82 != null)
                {
                    bytes = PrintFormatFieldToBytes(f82);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                var f83 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.ItemDescriptor13);
                if (f83 != null)
                {
                    bytes = PrintFormatFieldToBytes(f83);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                var f84 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.ItemDescriptor14);
                if (f84 != null)
                {
                    bytes = PrintFormatFieldToBytes(f84);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                // ItemDescriptor15 at offset 384.
                var f85 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.ItemDescriptor15);
                if (f85 != null)
                {
                    bytes = PrintFormatFieldToBytes(f85);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                var f86 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.ItemDescriptor16);
                if (f86 != null)
                {
                    bytes = PrintFormatFieldToBytes(f86);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                // ItemDescriptor17 at offset 400.
                var f87 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.ItemDescriptor17);
                if (f87 != null)
                {
                    bytes = PrintFormatFieldToBytes(f87);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                var f88 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.ItemDescriptor18);
                if (f88 != null)
                {
                    bytes = PrintFormatFieldToBytes(f88);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                var f89 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.ItemDescriptor19);
                if (f89 != null)
                {
                    bytes = PrintFormatFieldToBytes(f89);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                var f90 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.ItemDescriptor20);
                if (f90 != null)
                {
                    bytes = PrintFormatFieldToBytes(f90);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                // ItemDescriptor21 is the last descriptor, at offsets 432 to 439.
                var f91 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.ItemDescriptor21);
                if (f91 != null)
                {
                    bytes = PrintFormatFieldToBytes(f91);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                // Twenty 8-byte slots, offsets 440 to 599, are left as zeros after the
                // descriptors.
                bufferOffset += (8*20); // Fill

                // Item data slots are 10 bytes wide. ItemDataN takes offsets 600 + 10 * (N - 1),
                // so ItemData1 is at 600 to 609.
                var f24 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.ItemData1);
                if (f24 != null)
                {
                    bytes = PrintFormatFieldToBytes(f24);
                    for (int j = 0; j < 10; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 10;
                }

                var f25 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.ItemData2);
                if (f25 != null)
                {
                    bytes = PrintFormatFieldToBytes(f25);
                    for (int j = 0; j < 10; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 10;
                }

                // ItemData3 at offset 620.
                var f26 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.ItemData3);
                if (f26 != null)
                {
                    bytes = PrintFormatFieldToBytes(f26);
                    for (int j = 0; j < 10; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 10;
                }

                var f27 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.ItemData4);
                if (f27 != null)
                {
                    bytes = PrintFormatFieldToBytes(f27);
                    for (int j = 0; j < 10; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 10;
                }

                var f28 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.ItemData5);
                if (f28 != null)
                {
                    bytes = PrintFormatFieldToBytes(f28);
                    for (int j = 0; j < 10; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 10;
                }

                // ItemData6 at offset 650.
                var f29 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.ItemData6);
                if (f29 != null)
                {
                    bytes = PrintFormatFieldToBytes(f29);
                    for (int j = 0; j < 10; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 10;
                }

                var f30 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.ItemData7);
                if (f30 != null)
                {
                    bytes = PrintFormatFieldToBytes(f30);
                    for (int j = 0; j < 10; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 10;
                }

                var f31 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.ItemData8);
                if (f31 != null)
                {
                    bytes = PrintFormatFieldToBytes(f31);
                    for (int j = 0; j < 10; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 10;
                }

                var f32 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.ItemData9);
                if (f32 != null)
                {
                    bytes = PrintFormatFieldToBytes(f32);
                    for (int j = 0; j < 10; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 10;
                }

                // ItemData10 is the last data slot, at offsets 690 to 699. The variable name f33_2
                // is separate from f33 above.
                var f33_2 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.ItemData10);
                if (f33_2 != null)
                {
                    bytes = PrintFormatFieldToBytes(f33_2);
                    for (int j = 0; j < 10; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 10;
                }

                // Skips zeros at offsets 700 to 753, so the three field flag pairs start at offset
                // 754.
                bufferOffset += 54; // Fill
                // Offsets 754 to 759 are three constant pairs, one each for fields A, B and C.
                // Each pair is a feed direction byte of 0 followed by a print enable byte of 1.
                // None of them depends on the file.
                buffer[bufferOffset++] = 0x00; // Field A Feed Direction
                buffer[bufferOffset++] = 0x01; // Field A Print Enable
                buffer[bufferOffset++] = 0x00; // Field B Feed Direction
                buffer[bufferOffset++] = 0x01; // Field B Print Enable
                buffer[bufferOffset++] = 0x00; // Field C Feed Direction
                buffer[bufferOffset++] = 0x01; // Field C Print Enable
                // Skips zeros at offsets 760 to 785.
                bufferOffset += 26; // Fill

                // Layer21 takes the 10-byte slot at offsets 786 to 795.
                var f21_0 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Layer21);
                if (f21_0 != null)
                {
                    bytes = PrintFormatFieldToBytes(f21_0);
                    for (int j = 0; j < 10; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 10;
                }

                // Offsets 796 to 815 are always zero.
                bufferOffset += 20;
                
                // Last block of 8-byte slots, starting with Layer116 at offsets 816 to 823. The
                // order 116, 114, 115, 153, 154, 112, 113, 117 is the layout order and must not be
                // sorted.
                var f116 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Layer116);
                if (f116 != null)
                {
                    bytes = PrintFormatFieldToBytes(f116);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                // Layer114 at offsets 824 to 831.
                var f114 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Layer114);
                if (f114 != null)
                {
                    bytes = PrintFormatFieldToBytes(f114);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                // Layer115 at offsets 832 to 839.
                var f115 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Layer115);
                if (f115 != null)
                {
                    bytes = PrintFormatFieldToBytes(f115);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }
                
                // Matches on the enum's underlying integer value 153 rather than on a named
                // member. The first field whose Fieldname converts to 153 fills offsets 840 to
                // 847.
                var f153 =
                    transformedFile.Fields.FirstOrDefault(
                        x => (int) x.Fieldname == 153);
                if (f153 != null)
                {
                    bytes = PrintFormatFieldToBytes(f153);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }
                
                // Same integer match for 154, which fills offsets 848 to 855.
                var f154 =
                    transformedFile.Fields.FirstOrDefault(
                        x => (int) x.Fieldname == 154);
                if (f154 != null)
                {
                    bytes = PrintFormatFieldToBytes(f154);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                // Layer112 at offsets 856 to 863.
                var f112 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Layer112);
                if (f112 != null)
                {
                    bytes = PrintFormatFieldToBytes(f112);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                // Layer113 at offsets 864 to 871.
                var f113 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Layer113);
                if (f113 != null)
                {
                    bytes = PrintFormatFieldToBytes(f113);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                // Layer117 at offsets 872 to 879, which leaves the cursor at 880 before the
                // padding.
                var f117 =
                    transformedFile.Fields.FirstOrDefault(
                        x => x.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Layer117);
                if (f117 != null)
                {
                    bytes = PrintFormatFieldToBytes(f117);
                    for (int j = 0; j < 8; j++)
                    {
                        buffer[bufferOffset++] = bytes[j];
                    }
                }
                else
                {
                    bufferOffset += 8;
                }

                //Fill padding
                while(true)
                {
                    // The increment runs before the test, so the cursor always advances at least
                    // once. Starting from 880 it stops at exactly 945, leaving offsets 880 to 944
                    // as 65 zero bytes.
                    bufferOffset++;
                    // Testing with >= instead of == stops the loop even if the slots above ever
                    // push the cursor past 945. In that case the loop adds one byte and breaks,
                    // and the terminator lands later.
                    if (bufferOffset >= 945)
                    {
                        break;
                    }
                }
                // Offsets 945 and 946 hold a carriage return and line feed. Offsets 947 to 954 are
                // never touched and stay zero.
                buffer[bufferOffset++] = 0x0D;
                buffer[bufferOffset++] = 0x0A;
            }
            // Writes the whole 955-byte array in one call, including the untouched zero bytes
            // after the line feed, because the length comes from the array and not from
            // bufferOffset.
            dataStream.Write(buffer, 0, buffer.Length);
        }
    }
}
