/*
 * Decodes a PLU total record into a YapDigiPLUTotalFile: identity fields first, then six groups of
 * sales totals, with the record date between the fifth and sixth group. A single offset cursor
 * walks the array in a fixed order, so every field's position depends on the sizes of all reads
 * before it. The PLU number and EAN digits are BCD, while the main group code and all totals go
 * through HexBigEndianToInt, with price and profit values divided by 100. Failures are caught and
 * reported on the returned file; only the date parse may fail silently and let decoding continue.
 */
using System;
using System.Globalization;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using DecodeJobs;
namespace PluTotalDecoding
{
	internal sealed class PluTotalDecodeJob : YapDigiDecodeJobBase
	{
		public PluTotalDecodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		/// <summary>
		/// Expects at least 128 bytes: header at 0-5, EAN at 6-12, a skipped byte at 13, main group
		/// at 14-15, five 18-byte groups at 16-105, date at 106-108, a skipped byte at 109 and the
		/// term discount group at 110-127.
		/// </summary>
		public override YapDigiAbstractFile ProcessJob(byte[] data)
		{
			int offset = 0;
			YapDigiPLUTotalFile yapDigiPLUTotalFile = new YapDigiPLUTotalFile();
			try
			{
				byte[] buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiPLUTotalFile.PLUNumber = (int)base.BCDToInt(buffer);
				// Two bytes combined high byte first, e.g. 0x00, 0x80 gives 128; the cursor moves
				// past them either way.
				int recordLength = (data[offset++] << 8) + data[offset++];
				buffer = new byte[7];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				buffer[4] = data[offset++];
				buffer[5] = data[offset++];
				buffer[6] = data[offset++];
				// Seven BCD bytes are turned into text; Substring keeps the first 13 characters
				// and throws if the text is shorter, which marks the whole record corrupted.
				string eanText = base.BCDToString(buffer);
				yapDigiPLUTotalFile.EANData = eanText.Substring(0, 13);
				// Offset 13 is stepped over without being read; removing this would misalign the
				// main group code and every total after it.
				offset++;
				buffer = new byte[2];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				yapDigiPLUTotalFile.MainGroupCode = (int)base.HexBigEndianToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				// Each group has five fields with these sizes: actual price 4, planned price 4,
				// pieces 2, weight 4, profit 4, for 18 bytes in all. Prices and profit are in
				// hundredths, so a raw 250 becomes 2.50.
				yapDigiPLUTotalFile.DailyTotalActualPrice = base.HexBigEndianToInt(buffer) / 100.0;
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiPLUTotalFile.DailyTotalPlannedPrice = base.HexBigEndianToInt(buffer) / 100.0;
				// Pieces take only two bytes, unlike the four-byte fields around them; making this
				// read four bytes would shift every later field by two.
				buffer = new byte[2];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				yapDigiPLUTotalFile.DailyTotalPcs = (int)base.HexBigEndianToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiPLUTotalFile.DailyTotalWeight = (double)base.HexBigEndianToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiPLUTotalFile.DailyTotalProfit = base.HexBigEndianToInt(buffer) / 100.0;
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				// Term group, offsets 34-51.
				yapDigiPLUTotalFile.TermTotalActualPrice = base.HexBigEndianToInt(buffer) / 100.0;
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiPLUTotalFile.TermTotalPlannedPrice = base.HexBigEndianToInt(buffer) / 100.0;
				buffer = new byte[2];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				yapDigiPLUTotalFile.TermTotalPcs = (int)base.HexBigEndianToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiPLUTotalFile.TermTotalWeight = (double)base.HexBigEndianToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiPLUTotalFile.TermTotalProfit = base.HexBigEndianToInt(buffer) / 100.0;
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				// Prepack daily group, offsets 52-69.
				yapDigiPLUTotalFile.PrepackDailyTotalActualPrice = base.HexBigEndianToInt(buffer) / 100.0;
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiPLUTotalFile.PrepackDailyTotalPlannedPrice = base.HexBigEndianToInt(buffer) / 100.0;
				buffer = new byte[2];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				yapDigiPLUTotalFile.PrepackDailyTotalPcs = (int)base.HexBigEndianToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiPLUTotalFile.PrepackDailyTotalWeight = (double)base.HexBigEndianToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiPLUTotalFile.PrepackDailyTotalProfit = base.HexBigEndianToInt(buffer) / 100.0;
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				// Prepack term group, offsets 70-87.
				yapDigiPLUTotalFile.PrepackTermTotalActualPrice = base.HexBigEndianToInt(buffer) / 100.0;
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiPLUTotalFile.PrepackTermTotalPlannedPrice = base.HexBigEndianToInt(buffer) / 100.0;
				buffer = new byte[2];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				yapDigiPLUTotalFile.PrepackTermTotalPcs = (int)base.HexBigEndianToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiPLUTotalFile.PrepackTermTotalWeight = (double)base.HexBigEndianToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiPLUTotalFile.PrepackTermTotalProfit = base.HexBigEndianToInt(buffer) / 100.0;
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				// Discount group, offsets 88-105.
				yapDigiPLUTotalFile.DiscountTotalActualPrice = base.HexBigEndianToInt(buffer) / 100.0;
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiPLUTotalFile.DiscountTotalPlannedPrice = base.HexBigEndianToInt(buffer) / 100.0;
				buffer = new byte[2];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				yapDigiPLUTotalFile.DiscountTotalPcs = (int)base.HexBigEndianToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiPLUTotalFile.DiscountTotalWeight = (double)base.HexBigEndianToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiPLUTotalFile.DiscountTotalProfit = base.HexBigEndianToInt(buffer) / 100.0;
				// Date bytes at 106-108, placed before the term discount group rather than at the
				// end of the record.
				buffer = new byte[3];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				string dateText = base.BCDToString(buffer);
				try
				{
					// The empty catch lets a malformed date pass without flagging corruption, so
					// the term discount group is still decoded.
					yapDigiPLUTotalFile.LastActualizationDate = DateTime.ParseExact(dateText, "ddMMyy", CultureInfo.InvariantCulture);
				}
				catch
				{
				}
				// Offset 109 is skipped so the term discount group begins at 110.
				offset++;
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				// Term discount group, offsets 110-127, with the same 18-byte layout as the groups
				// above.
				yapDigiPLUTotalFile.TermDiscountTotalActualPrice = base.HexBigEndianToInt(buffer) / 100.0;
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiPLUTotalFile.TermDiscountTotalPlannedPrice = base.HexBigEndianToInt(buffer) / 100.0;
				buffer = new byte[2];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				yapDigiPLUTotalFile.TermDiscountTotalPcs = (int)base.HexBigEndianToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiPLUTotalFile.TermDiscountTotalWeight = (double)base.HexBigEndianToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiPLUTotalFile.TermDiscountTotalProfit = base.HexBigEndianToInt(buffer) / 100.0;
			}
			catch (Exception ex)
			{
				// Fields already assigned before the failure keep their values.
				yapDigiPLUTotalFile.IsCorrupted = true;
				// The offset is one past the index whose access threw, since the postfix increment
				// takes effect before the bounds check; a 100-byte array gives 101.
				yapDigiPLUTotalFile.CorruptedInfo = "i: " + offset.ToString() + " - " + ex.ToString();
			}
			return yapDigiPLUTotalFile;
		}
	}
}
