/*
 * Serializes one print-format file into a fixed 955-byte record and writes that record to a stream
 * in a single call. ProcessJob casts the incoming file and fills a zeroed buffer through one
 * running cursor. For each slot it looks up a field by name and copies the first 8 or 10 bytes of
 * BuildFieldData's result; when the field is absent it skips the slot, which stays zero. Header
 * values come from the job's label type, gap, width and height, and fixed constants, zero padding
 * and a trailing CR LF fill the rest. Every slot has a fixed offset, so the order of the lookups
 * and skips defines the record layout.
 */
using System;
using System.Linq;
using System.IO;

using Synenia;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using YapDigiPrintFormatField = Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;

namespace PrintFormatDrivers
{
    /// <summary>
    /// A sealed encoder job whose only override is ProcessJob. The device handed to the constructor
    /// goes straight to the base job and is not kept in a field here.
    /// </summary>
    internal sealed class PrintFormatWriter : DpsLabelEncoding.DpsFieldEncodeJob
    {
        /// <summary>
        /// Forwards the device to the base constructor and sets up no state of its own. ProcessJob
        /// therefore depends only on its arguments and the helper methods it calls.
        /// </summary>
        public PrintFormatWriter(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice o)
            : base(o)
        {
        }

        /// <summary>
        /// Builds the whole record in memory and writes it with one Write call at the end, so an
        /// exception during encoding happens before anything is written to x. The written length is
        /// 955 bytes whatever fields the job holds.
        /// </summary>
        public override void ProcessJob(Synenia.Driver.YapDigiFiles.YapDigiAbstractFile o, System.IO.Stream x)
        {
            // o must be a YapDigiPrintFormatFile: the as-cast yields null for any other type, and
            // the first access to job.LabelType then throws NullReferenceException. job.Fields
            // must also be non-null, because each FirstOrDefault call throws ArgumentNullException
            // on a null source.
            var job = o as Synenia.Driver.YapDigiFiles.YapDigiPrintFormatFile;
            // Reused for every lookup below. Each slot overwrites it, so its value only matters
            // between a lookup and the copy that follows it.
            YapDigiPrintFormatField.YapDigiPrintFormatField field;

            // Single write cursor for the record. Each step either stores a byte at cnt and
            // advances it, or adds a fixed gap. Every later offset is therefore the running sum of
            // all earlier widths, and inserting or removing one step shifts everything after it.
            int cnt = 0;
            // A new byte array is zero-filled, so every skipped range and every absent field ends
            // up as zero bytes. Any write past index 954 throws IndexOutOfRangeException.
            byte[] buf = new byte[955];
            //prepare header
            buf[cnt++] = 0x01;
            buf[cnt++] = 0x00;
            buf[cnt++] = 0xaa;
            buf[cnt++] = 0x03;
            // Bytes 0–3 now hold the fixed header constants. This jump leaves bytes 4–16 zero, so
            // the label-type byte lands at offset 17.
            cnt += 13;
            // ConvertLabelType's result is shifted down by 0x32 and narrowed to one byte; for
            // example, a converted value of 0x33 is stored as 0x01. In the default unchecked
            // context a result below 0x32 wraps, so 0x31 would be stored as 0xFF.
            buf[cnt++] = (byte)(((int)ConvertLabelType(job.LabelType)) - 0x32);
            byte[] buf1;
            // Only an exact zero gap is replaced by 2; any other value is rounded to a whole
            // number first. Math.Round without a mode rounds halves to even, so 2.5 becomes 2 and
            // 3.5 becomes 4. A gap of 0.4 rounds to 0 and is stored as 0, not replaced by 2.
            if (job.GAP == 0)
            {
                // The fallback value 2 goes through the same two-byte encoding as any other gap.
                buf1 = IntToHexLittleEndian(2, 2);
            }
            else
            {
                buf1 = IntToHexLittleEndian((int)Math.Round(job.GAP, 0), 2);
            }
            // The two gap bytes go to offsets 18 and 19, in the order IntToHexLittleEndian returns
            // them.
            buf[cnt++] = buf1[0];
            buf[cnt++] = buf1[1];
            // Width occupies offsets 20–21. Unlike the gap, the (int) cast drops any fractional
            // part instead of rounding, so 99.9 is stored as 99.
            buf1 = IntToHexLittleEndian((int)job.PrintFormatWidth, 2);
            buf[cnt++] = buf1[0];
            buf[cnt++] = buf1[1];
            // Height occupies offsets 22–23, which leaves the cursor at 24, where the field slots
            // begin.
            buf1 = IntToHexLittleEndian((int)job.PrintFormatHeight, 2);
            buf[cnt++] = buf1[0];
            buf[cnt++] = buf1[1];
            // The body runs exactly once and never reads i, so everything inside is written a
            // single time.
            for (int i = 0; i < 1; i++)
            {
                // First slot, offsets 24–33. FirstOrDefault takes the first entry with this name,
                // so any duplicate entry in job.Fields is ignored. Only the first 10 bytes of
                // BuildFieldData's result are copied, so that result must be at least 10 bytes
                // long or the copy throws IndexOutOfRangeException.
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field07);
                if (field != null)
                {
                    // buf1 is replaced by each BuildFieldData call, so only the bytes copied into
                    // buf before the next call matter.
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 10; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    // A missing field still advances the cursor by the full slot width. This keeps
                    // all later offsets fixed and leaves these ten bytes zero.
                    cnt += 10;
                }
                // Second 10-byte slot, offsets 34–43.
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field19);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 10; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 10;
                }
                // Third 10-byte slot, offsets 44–53; the cursor ends at 54.
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field12);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 10; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 10;
                }
                // Fixed pair 0x01, 0x00 at offsets 54–55, written whatever the job contains.
                buf[cnt++] = 0x01;
                buf[cnt++] = 0x00;
                // Start of a run of seventeen 8-byte slots, offsets 56–191. From here the copy
                // takes only the first 8 bytes of BuildFieldData's result, so any bytes beyond 8
                // are dropped for these names.
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field00);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                // Offsets 64–71.
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field04);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                // Offsets 72–79. Field02 is looked up here and again for the slots at 144 and 152,
                // so the same encoding is copied into all three.
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field02);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                // Offsets 80–87.
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field03);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                // Offsets 88–95.
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field01);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                // Offsets 96–103.
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field14);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                // Offsets 104–111.
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field09);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                // Offsets 112–119.
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field06);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                // Offsets 120–127.
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field05);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                // Offsets 128–135.
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field08);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                // Offsets 136–143.
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field11);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                // Offsets 144–151, a second copy of the Field02 encoding.
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field02);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                // Offsets 152–159, a third copy of the Field02 encoding. If Field02 is absent, all
                // three of its slots stay zero.
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field02);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                // Offsets 160–167.
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field13);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                // Offsets 168–175.
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field15);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                // Offsets 176–183.
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field34);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                // Last slot of the run, offsets 184–191; the cursor ends at 192.
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field36);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                // Offsets 192–271 are left zero.
                cnt += 80;
                // Eight more zero bytes, offsets 272–279, so the next run starts at 280.
                cnt += 8;
                // Start of twenty consecutive 8-byte slots for Field72 through Field91 in
                // ascending order, offsets 280–439. Each slot sits at 280 plus 8 times its
                // position in that sequence, counting from zero.
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field72);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field73);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field74);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field75);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field76);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field77);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field78);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field79);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                // Field80 is the ninth slot of the run: 280 + 8 × 8 = 344, so it fills offsets
                // 344–351.
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field80);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field81);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field82);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field83);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field84);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field85);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field86);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field87);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field88);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field89);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field90);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                // Last slot of the run: 280 + 19 × 8 = 432, so it fills offsets 432–439, and the
                // cursor ends at 440.
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field91);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                // Offsets 440–599 are left zero, which puts the next run at 600.
                cnt += 160;
                // Start of ten 10-byte slots for Field24 through Field33, offsets 600–699. The
                // copy width is back to 10 bytes, so BuildFieldData must again return at least 10
                // bytes for these names.
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field24);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 10; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 10;
                }
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field25);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 10; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 10;
                }
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field26);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 10; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 10;
                }
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field27);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 10; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 10;
                }
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field28);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 10; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 10;
                }
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field29);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 10; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 10;
                }
                // Field30 is the seventh slot of this run: 600 + 6 × 10 = 660, so it fills offsets
                // 660–669.
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field30);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 10; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 10;
                }
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field31);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 10; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 10;
                }
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field32);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 10; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 10;
                }
                // Offsets 690–699; the cursor ends at 700.
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field33);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 10; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 10;
                }
                // Offsets 700–753 are left zero.
                cnt += 54;

                // Three fixed 0x00, 0x01 pairs at offsets 754–759, written for every job.
                buf[cnt++] = 0x00;
                buf[cnt++] = 0x01;
                buf[cnt++] = 0x00;
                buf[cnt++] = 0x01;
                buf[cnt++] = 0x00;
                buf[cnt++] = 0x01;


                // Offsets 760–785 are left zero.
                cnt += 26;

                // A lone 10-byte slot at offsets 786–795.
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field20);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 10; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 10;
                }

                // Offsets 796–815 are left zero.
                cnt += 20;

                // Start of eight 8-byte slots, offsets 816–879. The names are not in numeric
                // order, so each slot's offset comes from its place in this sequence, not from its
                // name. This one fills 816–823.
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field116);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                // Offsets 824–831.
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field114);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                // Offsets 832–839.
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field115);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                // Offsets 840–847. This entry is matched on the numeric value of Fieldname rather
                // than a named member, so the first entry whose underlying value is 0x99 is taken,
                // whatever it is called.
                field = job.Fields.FirstOrDefault(f => (int)f.Fieldname == 0x99);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                // Offsets 848–855, matched the same way on the numeric value 0x9a.
                field = job.Fields.FirstOrDefault(f => (int)f.Fieldname == 0x9a);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                // Offsets 856–863.
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field112);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                // Offsets 864–871.
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field113);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                // Last slot, offsets 872–879; the cursor ends at 880.
                field = job.Fields.FirstOrDefault(f => f.Fieldname == YapDigiPrintFormatField.Enums.YapFieldNames.Field117);
                if (field != null)
                {
                    buf1 = BuildFieldData(field);
                    for (int k = 0; k < 8; k++)
                    {
                        buf[cnt++] = buf1[k];
                    }
                }
                else
                {
                    cnt += 8;
                }
                // Advances the cursor from 880 to 945 and leaves those 65 bytes zero. The loop
                // does nothing once cnt is 945 or more, and in that case the CR LF pair would
                // follow directly after the last written byte.
                while (cnt < 945)
                {
                    cnt++;
                }
                // Carriage return and line feed at offsets 945–946. The cursor stops at 947, so
                // bytes 947–954 are never written and stay zero.
                buf[cnt++] = 0x0d;
                buf[cnt++] = 0x0a;
            }
            // Writes all 955 bytes, including the eight zero bytes after the CR LF pair. The
            // stream is neither flushed nor closed here, so the caller keeps ownership of it.
            x.Write(buf, 0, buf.Length);
        }
    }
}
