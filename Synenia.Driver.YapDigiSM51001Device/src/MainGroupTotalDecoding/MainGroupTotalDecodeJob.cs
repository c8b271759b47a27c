/*
 * Decodes a main-group total record into a YapDigiMainGroupTotalFile by walking a single offset
 * cursor through fixed four-byte fields. Unlike the department decoder, every numeric field here
 * is BCD: counts and weights go through BCDToInt, and prices go through BCDToDouble with no
 * division by 100 in this method. Any exception ends decoding, flags the file as corrupted and
 * records the cursor position, while a bad trailing date alone is ignored.
 */
using System;
using System.Globalization;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using DecodeJobs;
namespace MainGroupTotalDecoding
{
	internal sealed class MainGroupTotalDecodeJob : YapDigiDecodeJobBase
	{
		public MainGroupTotalDecodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		/// <summary>
		/// Layout: code at 0-3, length at 4-5, two skipped bytes at 6-7, eighteen totals at 8-79
		/// and the date at 80-82, so at least 83 bytes are needed.
		/// </summary>
		public override YapDigiAbstractFile ProcessJob(byte[] data)
		{
			int offset = 0;
			YapDigiMainGroupTotalFile yapDigiMainGroupTotalFile = new YapDigiMainGroupTotalFile();
			try
			{
				byte[] buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiMainGroupTotalFile.MainGroupCode = (int)base.BCDToInt(buffer);
				// Two-byte value read high byte first, e.g. 0x00, 0x53 gives 83; reading it only
				// advances the cursor.
				int recordLength = (data[offset++] << 8) + data[offset++];
				// Offsets 6 and 7 are stepped over without being read; dropping either increment
				// would shift every later field.
				offset++;
				offset++;
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				// Daily block of nine fields at offsets 8-43: customers, pieces, actual price,
				// planned price, weight, discount price, refund count, refund price, profit.
				yapDigiMainGroupTotalFile.DailyTotalCustomer = (int)base.BCDToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiMainGroupTotalFile.DailyTotalPcs = (int)base.BCDToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiMainGroupTotalFile.DailyTotalActualPrice = base.BCDToDouble(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiMainGroupTotalFile.DailyTotalPlannedPrice = base.BCDToDouble(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				// Weight is read as a BCD integer and widened to double, not decoded through
				// BCDToDouble like the prices.
				yapDigiMainGroupTotalFile.DailyTotalWeight = (double)base.BCDToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiMainGroupTotalFile.DailyTotalDiscountPrice = base.BCDToDouble(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiMainGroupTotalFile.DailyTotalNumberOfRefund = (int)base.BCDToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiMainGroupTotalFile.DailyTotalRefundPrice = base.BCDToDouble(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiMainGroupTotalFile.DailyTotalProfit = base.BCDToDouble(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				// Term block, offsets 44-79, repeats the daily order exactly.
				yapDigiMainGroupTotalFile.TermTotalCustomer = (int)base.BCDToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiMainGroupTotalFile.TermTotalPcs = (int)base.BCDToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiMainGroupTotalFile.TermTotalActualPrice = base.BCDToDouble(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiMainGroupTotalFile.TermTotalPlannedPrice = base.BCDToDouble(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiMainGroupTotalFile.TermTotalWeight = (double)base.BCDToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiMainGroupTotalFile.TermTotalDiscountPrice = base.BCDToDouble(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiMainGroupTotalFile.TermTotalNumberOfRefund = (int)base.BCDToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiMainGroupTotalFile.TermTotalRefundPrice = base.BCDToDouble(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiMainGroupTotalFile.TermTotalProfit = base.BCDToDouble(buffer);
				// Date bytes at offsets 80-82.
				buffer = new byte[3];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				string dateText = base.BCDToString(buffer);
				try
				{
					// A failed parse is swallowed, so the totals above keep their values and
					// IsCorrupted is not set.
					yapDigiMainGroupTotalFile.LastActualizationDate = DateTime.ParseExact(dateText, "ddMMyy", CultureInfo.InvariantCulture);
				}
				catch
				{
				}
			}
			catch (Exception ex)
			{
				// Set for any failure before the date parse, such as data shorter than 83 bytes or
				// an exception from a BCD helper.
				yapDigiMainGroupTotalFile.IsCorrupted = true;
				// The offset is one past the index that failed, because the postfix increment runs
				// before the bounds check throws.
				yapDigiMainGroupTotalFile.CorruptedInfo = "i: " + offset.ToString() + " - " + ex.ToString();
			}
			return yapDigiMainGroupTotalFile;
		}
	}
}
