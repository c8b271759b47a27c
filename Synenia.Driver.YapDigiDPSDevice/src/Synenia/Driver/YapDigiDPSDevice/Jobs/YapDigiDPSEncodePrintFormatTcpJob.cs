/*
 * Builds a fixed 36,320-byte binary image of a print format file and writes it to the supplied
 * stream in one call. A 128-byte header comes first: five four-byte words derived from the label
 * type, the width and height in dots, the gap and a fixed value, with the remaining header bytes
 * left at zero. Two passes of the same code follow, and each lays out 217 slots of 52 bytes in a
 * fixed order. A slot holds the encoding PrintFormatFieldToBytes gives for the first field with a
 * given YapFieldNames value, or stays zero when that field is absent or the slot is reserved. The
 * only running state is position, and every branch moves it by 52 or a multiple of 52, so each
 * slot sits at a fixed offset whatever fields the file has.
 */
using System;
using System.IO;
using System.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;

namespace Synenia.Driver.YapDigiDPSDevice.Jobs
{
    /// <summary>
    /// Yapdigi job to encode a print format file via TCP protocol.
    /// </summary>
    internal sealed class YapDigiDPSEncodePrintFormatTcpJob : YapDigiDPSAbstractEncodeJob
    {
        /// <summary>
        /// Hands the device to the base job; the DotsHorizontal and DotsVertical values that
        /// ProcessJob multiplies by are read through the inherited Device member, so the same print
        /// format produces different header words on devices with different dot densities.
        /// </summary>
        public YapDigiDPSEncodePrintFormatTcpJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        /// <summary>
        /// Builds the whole image in memory, then writes it in one call, so nothing reaches the
        /// stream until every slot has been filled. The caller must pass a YapDigiPrintFormatFile
        /// and an open, writable stream. The method doesn't flush, close or dispose the stream, so
        /// the caller keeps ownership of it. The output length is always 36,320 bytes, however many
        /// fields the file holds.
        /// </summary>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            // The as cast yields null for any other file type; the first member access below
            // (file.LabelType) then throws NullReferenceException before anything has been written
            // to the stream.
            var file = supportedFile as YapDigiPrintFormatFile;

            // Reused for every slot lookup in both passes; each lookup overwrites it, so it only
            // ever refers to the field of the slot currently being filled.
            YapDigiPrintFormatField printFormatField;

            // Holds the four bytes returned by each EncodeHelper.IntToHexBigEndian call for the
            // header words; the code reads indexes 0 to 3, so the helper must return at least four
            // bytes for a length argument of 4.
            byte[] lengths;

            // Fixed image size, matching the count passed to Write at the end. A new byte array
            // starts zeroed, so every header gap, reserved slot and slot with no matching field
            // goes out as zeros without any explicit write. Only 22,696 bytes are addressed: 128
            // for the header plus 2 × 11,284 for the passes. The last 13,624 bytes always stay
            // zero.
            byte[] data = new byte[36320];
            // Write cursor shared by the header and both passes. Every offset in the image follows
            // from how far the code above has advanced it, so adding, removing or resizing any
            // step shifts every later slot.
            int position = 0;

            // First header word: the numeric value of GetLabelType's result minus 30. For example,
            // a result whose integer value is 31 is written as 1. A result below 30 gives a
            // negative number, which is passed to the helper unchanged.
            lengths = EncodeHelper.IntToHexBigEndian((int)GetLabelType(file.LabelType) - 30, 4);
            data[position++] = lengths[0];
            data[position++] = lengths[1];
            data[position++] = lengths[2];
            data[position++] = lengths[3];

            // Second header word: width times the device's horizontal dots. The (int) cast drops
            // any fraction, so 40.3 × 8 = 322.4 is written as 322.
            lengths = EncodeHelper.IntToHexBigEndian((int)(file.PrintFormatWidth * Device.DotsHorizontal), 4);
            data[position++] = lengths[0];
            data[position++] = lengths[1];
            data[position++] = lengths[2];
            data[position++] = lengths[3];

            // Third header word: height times the device's vertical dots, truncated the same way;
            // a height of 30 at 8 dots gives 240.
            lengths = EncodeHelper.IntToHexBigEndian((int)(file.PrintFormatHeight * Device.DotsVertical), 4);
            data[position++] = lengths[0];
            data[position++] = lengths[1];
            data[position++] = lengths[2];
            data[position++] = lengths[3];

            // Only an exact zero selects the default gap. A nonzero value such as 0.4 takes the
            // other branch, rounds to 0 and is written as 0.
            if (file.GAP == 0d)
            {
                // Default gap of two units: with DotsVertical = 8 this writes 16.
                lengths = EncodeHelper.IntToHexBigEndian((int)(2 * Device.DotsVertical), 4);
            }
            else
            {
                // Math.Round with zero digits rounds midpoints to even, so a gap of 2.5 becomes 2
                // and 3.5 becomes 4 before scaling. With DotsVertical = 8, a gap of 2.6 rounds to
                // 3 and is written as 24. Any fraction left after scaling is dropped by the (int)
                // cast.
                lengths = EncodeHelper.IntToHexBigEndian((int)(Math.Round(file.GAP,0) * Device.DotsVertical), 4);
            }

            // Whichever branch ran, its four bytes go to offsets 12 to 15, so the fourth header
            // word is always present.
            data[position++] = lengths[0];
            data[position++] = lengths[1];
            data[position++] = lengths[2];
            data[position++] = lengths[3];

            // Fifth header word: a fixed ten units of vertical dots, independent of the file; with
            // DotsVertical = 8 it is 80. It occupies offsets 16 to 19.
            lengths = EncodeHelper.IntToHexBigEndian((int)(10 * Device.DotsVertical), 4);
            data[position++] = lengths[0];
            data[position++] = lengths[1];
            data[position++] = lengths[2];
            data[position++] = lengths[3];

            // Offsets 20 to 43 are written as 24 zero bytes in three groups of eight. The array is
            // already zero there, so these writes only advance position to 44.
            data[position++] = 0x00;
            data[position++] = 0x00;
            data[position++] = 0x00;
            data[position++] = 0x00;
            data[position++] = 0x00;
            data[position++] = 0x00;
            data[position++] = 0x00;
            data[position++] = 0x00;

            data[position++] = 0x00;
            data[position++] = 0x00;
            data[position++] = 0x00;
            data[position++] = 0x00;
            data[position++] = 0x00;
            data[position++] = 0x00;
            data[position++] = 0x00;
            data[position++] = 0x00;

            data[position++] = 0x00;
            data[position++] = 0x00;
            data[position++] = 0x00;
            data[position++] = 0x00;
            data[position++] = 0x00;
            data[position++] = 0x00;
            data[position++] = 0x00;
            data[position++] = 0x00;

            // 0x54 is 84, so position moves from 44 to 128 (0x80). Bytes 44 to 127 complete the
            // header as zeros, and the first slot of the first pass starts at 128.
            position = position + 0x54;

            // The body writes 217 slots of 52 bytes, 11,284 bytes in all. The first pass covers
            // offsets 128 to 11,411 and the second covers 11,412 to 22,695. Nothing in the body
            // depends on pass, and every PrintFormatFieldToBytes call gets the same arguments in
            // both passes. Each slot in the second pass therefore lies exactly 11,284 bytes after
            // its first-pass counterpart.
            for (int pass = 0; pass < 2; pass++)
            {
                // Each lookup scans file.Fields for the first field whose Fieldname equals the
                // cast value. Later fields with the same name are ignored, and no match gives
                // null. Casting an int to the enum never fails, so a value with no matching field
                // simply leaves the slot zero. There are 99 such lookups per pass.
                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)7)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    // Every call passes the same height and the same 2d value, and no slot
                    // position. A field's encoding therefore doesn't depend on where it lands, and
                    // it can be moved between slots without changing its bytes.
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    // Exactly 0x34 (52) bytes are copied, whatever length the encoding has. Extra
                    // bytes are dropped. An encoding shorter than 52 bytes throws
                    // IndexOutOfRangeException here, before the stream is written.
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    // An absent field still advances position by a full slot, so the slots after
                    // it keep their offsets. This pairing of a copy branch and a skip branch
                    // repeats for every field below.
                    position += 0x34;
                }

                // Second slot, at offset 180 in the first pass (128 + 52) and at 11,464 in the
                // second. Later offsets follow the same rule: 128 + (slot − 1) × 52, plus 11,284
                // for the second pass.
                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)19)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)20)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)94)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                // Slot 5 (offset 336) is never filled from a field and stays zero; skips like this
                // keep the named slots at their fixed positions.
                position += 0x34;

                // Slot 6, at offset 388.
                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)36)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                // Slots 7 to 11 are reserved: five slots, 260 bytes, always zero.
                position += 0x34;
                position += 0x34;
                position += 0x34;
                position += 0x34;
                position += 0x34;

                // Slot 12 at offset 700, followed by the slots for field values 0 and 1 at 752 and
                // 804.
                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)12)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)0)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)1)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                // Slots 15 to 19 (offsets 856 to 1,115) all look up field value 2. FirstOrDefault
                // returns the same field each time, so when it exists all five slots get the same
                // 52 bytes, and when it doesn't all five stay zero.
                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)2)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                // Repeat of the lookup above; as with every slot in this run, it gives the same
                // field.
                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)2)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)2)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)2)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)2)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                // Slot 20, at offset 1,116, closes the run that began with field value 12.
                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)13)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                // Slots 21 to 23 are reserved; the next filled slot starts at 1,324.
                position += 0x34;
                position += 0x34;
                position += 0x34;

                // Slots 24 to 26 take field values 3, 34 and 4 in that order. The slot order is
                // fixed here and doesn't follow the numeric enum values.
                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)3)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)34)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)4)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                // Slots 27 and 28 are reserved.
                position += 0x34;
                position += 0x34;

                // Slots 29 to 35 (offsets 1,584 to 1,947) take field values 8, 5, 9, 14, 152, 6
                // and 10 in that order.
                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)8)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)5)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)9)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)14)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                // Slot 33, at offset 1,792. Value 152 sits between much smaller values, which
                // shows that placement comes only from the order of these blocks.
                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)152)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)6)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)10)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                // Slot 36 is reserved, keeping field value 11 at offset 2,000.
                position += 0x34;

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)11)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                // Slots 38 and 39 take field values 278 and 279.
                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)278)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)279)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                // Slots 40 and 41 are reserved.
                position += 0x34;
                position += 0x34;

                // Slots 42 to 46 (starting at offset 2,260) take field values 258 to 262 in
                // ascending order.
                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)258)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)259)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)260)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)261)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)262)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                // Slots 47 to 56 (offsets 2,520 to 3,039) take field values 72 to 81, one slot
                // each, in ascending order.
                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)72)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)73)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)74)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)75)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)76)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)77)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)78)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)79)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)80)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)81)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                // Slots 57 and 58 are reserved, and the loop below reserves slots 59 to 62: six
                // zero slots, 312 bytes, from offset 3,040.
                position += 0x34;
                position += 0x34;

                // Moves position by four slots without writing anything. It has the same effect as
                // four separate skips and keeps the 52-byte alignment.
                for (int i = 0; i < 0x04; i++)
                {
                    position += 0x34;
                }

                // Slots 63 to 72 (starting at offset 3,352) take field values 24 to 33 in
                // ascending order.
                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)24)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)25)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)26)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)27)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)28)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)29)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)30)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)31)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)32)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)33)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                // Slot 73, at offset 3,872, takes field value 129 between two runs of consecutive
                // values.
                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)129)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                // Slots 74 to 77 take field values 37 to 40.
                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)37)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)38)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)39)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)40)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                // Slots 78 to 87 (starting at offset 4,132) take field values 82 to 91 in
                // ascending order.
                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)82)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)83)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)84)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)85)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)86)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)87)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)88)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)89)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)90)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)91)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                // Reserves slots 88 to 90, so field value 282 lands at offset 4,808.
                for (int i = 0; i < 0x03; i++)
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)282)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                // Slot 92 is reserved.
                position += 0x34;

                // Slot 93, at offset 4,912.
                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)48)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                // Slots 94 to 100 are reserved: seven slots, 364 bytes.
                position += 0x34;
                position += 0x34;
                position += 0x34;
                position += 0x34;
                position += 0x34;
                position += 0x34;
                position += 0x34;

                // Slots 101 to 105 (starting at offset 5,328) take field values 116, 114, 153, 115
                // and 154 in that order.
                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)116)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)114)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)153)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)115)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)154)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                // Reserves slots 106 to 121: sixteen slots, 832 bytes, from offset 5,588 to 6,419.
                for (int i = 0; i < 0x10; i++)
                {
                    position += 0x34;
                }

                // Slots 122 to 124 take field values 117, 112 and 113, starting at offset 6,420.
                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)117)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)112)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)113)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                // 0x01A0 is 416 bytes, exactly eight slots (125 to 132). Because it is a multiple
                // of 52, the slots after it stay aligned to the slot grid.
                position += 0x01A0;

                // Slot 133, at offset 6,992.
                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)54)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                // 0x07EC is 2,028 bytes, exactly 39 slots (134 to 172, offsets 7,044 to 9,071),
                // the largest reserved run in a pass.
                position += 0x07ec;

                // Slots 173 to 183 (offsets 9,072 to 9,643) take field values 263 to 273 in
                // ascending order.
                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)263)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)264)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)265)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)266)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)267)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)268)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)269)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)270)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)271)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)272)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)273)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                // 0x68 is 104 bytes, two reserved slots (184 and 185).
                position += 0x68;

                // Slots 186 and 187 take field values 280 and 281, starting at offset 9,748.
                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)280)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)281)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                // Slot 188 is reserved, at offset 9,852.
                position += 0x34;

                // 0x0138 is 312 bytes, six reserved slots (189 to 194), so the next slot starts at
                // 10,216.
                position += 0x0138;

                // Slots 195 to 199 take field values 41 to 45 in ascending order.
                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)41)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)42)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)43)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)44)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)45)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                // Slot 200 is reserved.
                position += 0x34;

                // Slots 201 and 202 take field values 55 and 57, starting at offset 10,528.
                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)55)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)57)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                // Slot 203 is reserved.
                position += 0x34;

                // Slot 204, at offset 10,684, is the last filled slot of the pass.
                printFormatField = file.Fields.Where(x => x.Fieldname == (YapFieldNames)283)
                        .FirstOrDefault();
                if (printFormatField != null)
                {
                    var fieldValue = PrintFormatFieldToBytes(printFormatField, file.PrintFormatHeight, 2d);
                    for (int i = 0; i < 0x34; i++)
                    {
                        data[position++] = fieldValue[i];
                    }
                }
                else
                {
                    position += 0x34;
                }

                // 0x02A4 is 676 bytes, thirteen reserved slots (205 to 217). This brings position
                // to the pass end: 11,412 after the first pass, where the second pass starts, and
                // 22,696 after the second.
                position += 0x02A4;
            }

            // Writes the full fixed length, including the 13,624 trailing zero bytes after the
            // second pass, in a single call. The stream is left open for the caller.
            dataStream.Write(data, 0, 36320);
        }

    }
}
