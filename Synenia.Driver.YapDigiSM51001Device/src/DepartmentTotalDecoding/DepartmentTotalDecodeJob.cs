/*
 * Turns one raw department-total record into a YapDigiDepartmentTotalFile by reading fixed-width
 * fields in strict sequence from the start of the byte array. A single offset cursor advances
 * through the array, so each field's position depends on every read before it, and inserting,
 * removing or resizing a read shifts all later fields. Counts, weights and prices go through the
 * inherited HexBigEndianToInt helper, the code through BCDToInt, and the trailing date through
 * BCDToString and a ddMMyy parse. Any exception during decoding is caught and recorded on the
 * returned file instead of propagating, so callers must check IsCorrupted.
 */
using System;
using System.Globalization;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using DecodeJobs;
namespace DepartmentTotalDecoding
{
	internal sealed class DepartmentTotalDecodeJob : YapDigiDecodeJobBase
	{
		public DepartmentTotalDecodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		/// <summary>
		/// Expects at least 105 bytes: 4 code bytes, 2 length bytes, 24 four-byte totals (96 bytes,
		/// offsets 6-101) and 3 date bytes at offsets 102-104. A file object is returned on every
		/// path, never null.
		/// </summary>
		public override YapDigiAbstractFile ProcessJob(byte[] data)
		{
			// Read cursor shared by every field; it is also written into CorruptedInfo to show
			// where decoding stopped.
			int offset = 0;
			// Created before the try so that a partly filled object can still be returned and
			// flagged when a read fails.
			YapDigiDepartmentTotalFile yapDigiDepartmentTotalFile = new YapDigiDepartmentTotalFile();
			try
			{
				byte[] buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				// The department code is decoded as BCD, unlike the totals that follow.
				yapDigiDepartmentTotalFile.DepartmentCode = base.BCDToInt(buffer);
				// Two bytes at offsets 4-5 combined high byte first, e.g. 0x01, 0x02 gives 258;
				// the cursor moves past them whatever the value.
				int recordLength = (data[offset++] << 8) + data[offset++];
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				// Totals come in four blocks of six (daily, monthly, term, last month), each in
				// the order customers, pieces, actual price, planned price, weight, profit; the
				// daily block spans offsets 6-29.
				yapDigiDepartmentTotalFile.DailyTotalCustomer = base.HexBigEndianToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiDepartmentTotalFile.DailyTotalPcs = base.HexBigEndianToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				// Price and profit fields are stored in hundredths, so a raw 12345 becomes 123.45;
				// customer, piece and weight fields are kept unscaled.
				yapDigiDepartmentTotalFile.DailyTotalActualPrice = base.HexBigEndianToInt(buffer) / 100.0;
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiDepartmentTotalFile.DailyTotalPlannedPrice = base.HexBigEndianToInt(buffer) / 100.0;
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiDepartmentTotalFile.DailyTotalWeight = base.HexBigEndianToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiDepartmentTotalFile.DailyTotalProfit = base.HexBigEndianToInt(buffer) / 100.0;
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				// Monthly block, offsets 30-53.
				yapDigiDepartmentTotalFile.MonthlyTotalCustomer = base.HexBigEndianToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiDepartmentTotalFile.MonthlyTotalPcs = base.HexBigEndianToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiDepartmentTotalFile.MonthlyTotalActualPrice = base.HexBigEndianToInt(buffer) / 100.0;
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiDepartmentTotalFile.MonthlyTotalPlannedPrice = base.HexBigEndianToInt(buffer) / 100.0;
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiDepartmentTotalFile.MonthlyTotalWeight = base.HexBigEndianToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiDepartmentTotalFile.MonthlyTotalProfit = base.HexBigEndianToInt(buffer) / 100.0;
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				// Term block, offsets 54-77.
				yapDigiDepartmentTotalFile.TermTotalCustomer = base.HexBigEndianToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiDepartmentTotalFile.TermTotalPcs = base.HexBigEndianToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiDepartmentTotalFile.TermTotalActualPrice = base.HexBigEndianToInt(buffer) / 100.0;
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiDepartmentTotalFile.TermTotalPlannedPrice = base.HexBigEndianToInt(buffer) / 100.0;
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiDepartmentTotalFile.TermTotalWeight = base.HexBigEndianToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiDepartmentTotalFile.TermTotalProfit = base.HexBigEndianToInt(buffer) / 100.0;
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				// Last-month block, offsets 78-101.
				yapDigiDepartmentTotalFile.LastMonthTotalCustomer = base.HexBigEndianToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiDepartmentTotalFile.LastMonthTotalPcs = base.HexBigEndianToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiDepartmentTotalFile.LastMonthTotalActualPrice = base.HexBigEndianToInt(buffer) / 100.0;
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiDepartmentTotalFile.LastMonthTotalPlannedPrice = base.HexBigEndianToInt(buffer) / 100.0;
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiDepartmentTotalFile.LastMonthTotalWeight = base.HexBigEndianToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiDepartmentTotalFile.LastMonthTotalProfit = base.HexBigEndianToInt(buffer) / 100.0;
				// The date occupies the last three bytes, offsets 102-104.
				buffer = new byte[3];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				string dateText = base.BCDToString(buffer);
				try
				{
					// ParseExact accepts only six characters in day, month, two-digit-year form;
					// any other text throws, and the empty catch leaves LastActualizationDate as
					// the new object held it without marking the record corrupted.
					yapDigiDepartmentTotalFile.LastActualizationDate = DateTime.ParseExact(dateText, "ddMMyy", CultureInfo.InvariantCulture);
				}
				catch
				{
				}
			}
			catch (Exception ex)
			{
				// Reached when, for example, data is null or shorter than a read needs; totals
				// already assigned stay on the object.
				yapDigiDepartmentTotalFile.IsCorrupted = true;
				// The postfix increment has already moved the offset past the index whose access
				// threw, so a 50-byte array reports 51.
				yapDigiDepartmentTotalFile.CorruptedInfo = "i: " + offset.ToString() + " - " + ex.ToString();
			}
			return yapDigiDepartmentTotalFile;
		}
	}
}
