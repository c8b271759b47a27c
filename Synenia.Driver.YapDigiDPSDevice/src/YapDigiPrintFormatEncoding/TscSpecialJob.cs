/*
 * Builds a fixed-size binary record of 36320 bytes from a print format and writes it to the output
 * stream in a single call. ProcessJob fills a zeroed buffer with a 128-byte header and then two
 * passes over a table of 217 slots, each 52 bytes wide. The header holds five 4-byte values
 * derived from the label type, the format size and the gap, scaled by the device's dot factors.
 * Each slot is tied to one numeric field code: if the format has a field with that code, its
 * encoding from PrintFormatFieldToBytes fills the slot, otherwise the slot stays zero. Positions
 * are fixed by counting, so the order and number of slots decide where every later field lands.
 */
using System.IO;
using System.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;

namespace YapDigiPrintFormatEncoding
{
	/// <summary>
	/// Encode job for print format files; the device handed to the base class supplies the
	/// horizontal and vertical dot factors that scale the header sizes.
	/// </summary>
	internal sealed class TscSpecialJob : YapDigiDPSAbstractEncodeJob
	{
		/// <summary>
		/// Only forwards the device to the base class, which exposes it as Device for ProcessJob.
		/// </summary>
		public TscSpecialJob(YapDigiAbstractDevice device)
			: base(device)
		{
		}

		/// <summary>
		/// Expects file to be a YapDigiPrintFormatFile; the cast uses 'as', so any other file type
		/// leaves printformat null and the first member access throws NullReferenceException before
		/// anything is written to output. A null Fields collection makes FirstOrDefault throw
		/// ArgumentNullException, again before output is written.
		/// </summary>
		public override void ProcessJob(YapDigiAbstractFile file, Stream output)
		{
			YapDigiPrintFormatFile printformat = file as YapDigiPrintFormatFile;
			YapDigiPrintFormatField pfield;
			// Running write offset into result; every step below either writes at block and
			// advances it or skips ahead, and the absolute offsets of all later data depend on it.
			int block = 0;
			// New byte arrays start zeroed, so every slot or gap that is skipped reaches the
			// stream as zero bytes. The record length is fixed at 36320 regardless of how many
			// fields the format has.
			byte[] result = new byte[36320];
			// Header bytes 0-3: the numeric value of GetLabelType for the format's label type,
			// minus 30. For example, a value of 31 is written as 1. Only the first four bytes
			// returned by IntToHexBigEndian are copied, here and in each header field below.
			var code = IntToHexBigEndian((int)GetLabelType(printformat.LabelType) - 30, 4);
			result[block++] = code[0];
			result[block++] = code[1];
			result[block++] = code[2];
			result[block++] = code[3];
			// Header bytes 4-7: format width times the device's horizontal dot factor, truncated
			// toward zero by the int cast. For example, a width of 60.5 with a factor of 8 gives
			// 484.
			code = IntToHexBigEndian((int)(printformat.PrintFormatWidth * this.Device.DotsHorizontal), 4);
			result[block++] = code[0];
			result[block++] = code[1];
			result[block++] = code[2];
			result[block++] = code[3];
			// Header bytes 8-11: format height times the vertical dot factor, truncated the same
			// way.
			code = IntToHexBigEndian((int)(printformat.PrintFormatHeight * this.Device.DotsVertical), 4);
			result[block++] = code[0];
			result[block++] = code[1];
			result[block++] = code[2];
			result[block++] = code[3];
			// Header bytes 12-15: a gap of exactly 0 is replaced by 2, scaled by the vertical
			// factor. Any other gap is first rounded to a whole number with Math.Round's default
			// round-half-to-even, then scaled. With a factor of 8, a gap of 0 gives 16, a gap of
			// 2.5 rounds to 2 and gives 16, and a gap of 3.5 rounds to 4 and gives 32.
			if (printformat.GAP == 0) code = IntToHexBigEndian((int)(2d * this.Device.DotsVertical), 4);
			else code = IntToHexBigEndian((int)(System.Math.Round(printformat.GAP, 0) * this.Device.DotsVertical), 4);
			result[block++] = code[0];
			result[block++] = code[1];
			result[block++] = code[2];
			result[block++] = code[3];
			// Header bytes 16-19: a constant 10 scaled by the vertical factor, for example 80 with
			// a factor of 8.
			code = IntToHexBigEndian((int)(10d * this.Device.DotsVertical), 4);
			result[block++] = code[0];
			result[block++] = code[1];
			result[block++] = code[2];
			result[block++] = code[3];
			// Header bytes 20-23 are set to zero explicitly. Since the buffer is already zeroed,
			// the effect is only to advance block.
			result[block++] = 0;
			result[block++] = 0;
			result[block++] = 0;
			result[block++] = 0;

			// Twenty more zero bytes, 24-43, again only advancing block.
			result[block++] = 0;
			result[block++] = 0;
			result[block++] = 0;
			result[block++] = 0;
			result[block++] = 0;
			result[block++] = 0;
			result[block++] = 0;
			result[block++] = 0;
			result[block++] = 0;
			result[block++] = 0;
			result[block++] = 0;
			result[block++] = 0;
			result[block++] = 0;
			result[block++] = 0;
			result[block++] = 0;
			result[block++] = 0;
			result[block++] = 0;
			result[block++] = 0;
			result[block++] = 0;
			result[block++] = 0;

			// Skipping 84 bytes completes the 128-byte header (20 + 4 + 20 + 84), so the first
			// slot starts at offset 128.
			block += 84;

			// Each pass covers 217 slots of 52 bytes, that is 11284 bytes. The first pass spans
			// offsets 128-11411 and the second starts at 11412. Both passes look up the same codes
			// in the same order with the same arguments, so the second pass repeats the first
			// pass's lookups. After both passes block is 22696, and the last 13624 bytes of the
			// record remain zero.
			for (int i = 0; i < 2; i++)
			{
				// Slot 1 of the pass, at offset 128 in the first pass. FirstOrDefault compares the
				// field's Fieldname as an int and returns the first match in list order, so if
				// several fields share a code, only the earliest one is encoded.
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 7);
				if (pfield != null)
				{
					// Every slot is encoded with the format height and the constant 2 as the last
					// two arguments. The returned array must hold at least 52 bytes, or the copy
					// below throws IndexOutOfRangeException. Bytes beyond the first 52 are
					// dropped.
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					// Copying through block advances the offset by exactly 52, the same amount as
					// the skip in the else branch. Either way the next slot starts 52 bytes later,
					// whether or not the field was present.
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 19);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 20);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 94);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				// Slot 5 is never written and stays zero. Each bare 'block += 52' in this loop
				// reserves one such empty slot, keeping the following slots at their fixed
				// positions.
				block += 52;

				// Slot 6, offset 388 in the first pass.
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 36);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;

				// Five empty slots, 7 to 11. Code 12 then lands in slot 12 at offset 700.
				block += 52;
				block += 52;
				block += 52;
				block += 52;
				block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 12);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 0);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 1);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				// Code 2 is looked up here and in the next four blocks. Because FirstOrDefault
				// returns the same first match each time, a present code-2 field fills all five
				// consecutive slots, 15 to 19, with its encoding; if it is absent, all five stay
				// zero.
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 2);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 2);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 2);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 2);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 2);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				// Slot 20. It is followed by three empty slots, 21 to 23.
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 13);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;

				block += 52;
				block += 52;
				block += 52;
				// Slots 24 to 26 hold codes 3, 34 and 4 in that order. The lookup order, not the
				// numeric order of the codes, sets the position.
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 3);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 34);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 4);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				// Two empty slots, 27 and 28.
				block += 52;
				block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 8);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 5);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 9);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 14);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				// Slot 33, offset 1792 in the first pass.
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 152);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 6);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 10);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				// Slot 36 is empty, between codes 10 and 11.
				block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 11);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 278);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 279);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				// Two empty slots, 40 and 41, before the run of codes 258 to 262 in slots 42 to
				// 46.
				block += 52;
				block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 258);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 259);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 260);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 261);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 262);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				// Codes 72 to 81 fill ten consecutive slots, 47 to 56.
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 72);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 73);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 74);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 75);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 76);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 77);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 78);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 79);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 80);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 81);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				// Six empty slots in total, 57 to 62: two here and four from the loop on the next
				// line. The inner loop only adds to block and writes nothing.
				block += 52;
				block += 52;
				for (int c = 0; c < 4; c++) block += 52;
				// Codes 24 to 33 take slots 63 to 72; slot 63 is at offset 3352 in the first pass.
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 24);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 25);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 26);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 27);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 28);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 29);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 30);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 31);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 32);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 33);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				// Slot 73 is empty.
				block += 52;
				// Codes 37 to 40 take slots 74 to 77.
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 37);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 38);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 39);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 40);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				// Codes 82 to 91 take slots 78 to 87.
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 82);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 83);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 84);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 85);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 86);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 87);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 88);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 89);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 90);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 91);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				// Three empty slots, 88 to 90.
				for (int c = 0; c < 3; c++) block += 52;
				// Slot 91. It is followed by empty slot 92, code 48 in slot 93, and then seven
				// empty slots, 94 to 100.
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 282);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 48);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				block += 52;
				block += 52;
				block += 52;
				block += 52;
				block += 52;
				block += 52;
				block += 52;
				// Slots 101 to 105 hold codes 116, 114, 153, 115 and 154 in that order. Slot 101
				// is at offset 5328 in the first pass.
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 116);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 114);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 153);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 115);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 154);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				// Sixteen empty slots, 106 to 121, so code 117 lands in slot 122 at offset 6420 in
				// the first pass.
				for (int c = 0; c < 16; c++) block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 117);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 112);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 113);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				// 416 bytes equals eight empty slots, 125 to 132. Code 54 therefore lands in slot
				// 133, at offset 6992 in the first pass.
				block += 416;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 54);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				// 2028 bytes equals 39 empty slots, 134 to 172. Code 263 starts slot 173, at
				// offset 9072 in the first pass.
				block += 2028;
				// Codes 263 to 273 fill eleven consecutive slots, 173 to 183.
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 263);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 264);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 265);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 266);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 267);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 268);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 269);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 270);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 271);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 272);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 273);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				// 104 bytes equals two empty slots, 184 and 185.
				block += 104;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 280);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 281);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				// One empty slot, 188, then six more from the 312-byte skip on the next line,
				// slots 189 to 194.
				block += 52;
				block += 312;
				// Codes 41 to 45 take slots 195 to 199.
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 41);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 42);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 43);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 44);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 45);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				// Empty slot 200, then codes 55 and 57 in slots 201 and 202.
				block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 55);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 57);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				// Empty slot 203. Code 283 then takes slot 204, the last written slot of the pass,
				// at offset 10684 in the first pass.
				block += 52;
				pfield = printformat.Fields.FirstOrDefault(x => (int)x.Fieldname == 283);
				if (pfield != null)
				{
					code = PrintFormatFieldToBytes(pfield, printformat.PrintFormatHeight, 2);
					for (int c = 0; c < 52; c++) result[block++] = code[c];
				}
				else block += 52;
				// 676 bytes equals 13 empty slots, 205 to 217, ending the pass at 11412 in the
				// first pass and at 22696 in the second. Changing any skip or adding a slot shifts
				// every later offset, including the start of the second pass.
				block += 676;
			}

			// The whole buffer is always written, so the trailing zero bytes after offset 22696
			// are part of the record. The same 36320 bytes go out even when the format has no
			// matching fields.
			output.Write(result, 0, 36320);
		}
	}
}
