/*
 * Decodes one department-totals record received over TCP into a TaldaTroDepartmentTotalFile by
 * moving a single cursor i through the byte array in a fixed order. The department code is read
 * with BCDToInt, and every counter and money field goes through HexBigEndianToInt. Money values
 * are then divided by 100, so a raw 12345 becomes 123.45. Any exception during the walk, such as a
 * read past the end of the array, is caught once and turns the partly filled object into a
 * corrupted result instead of propagating.
 */
using System;
using Synenia.Driver.TaldaTroDevice;
using Synenia.Driver.TaldaTroDevice.Jobs;
using Synenia.Driver.TaldaTroFiles;
using Synenia.Driver.TaldaTroSMTCPDevice.Enums;
using Synenia.Driver.TaldaTroSMTCPDevice.Jobs;
using System.Globalization;

namespace Synenia.Driver.YapDigiSM51001Device.Jobs
{
	/// <summary>
	/// Departman toplamları dosyasının TCP/IP üzerinden çözümlenmesi
	/// </summary>
	sealed class TaldaTroSm51001DecodeDepartmentTotalTcpJob : TaldaTroSM51001AbstractDecodeJob
	{
		#region constructor
		public TaldaTroSm51001DecodeDepartmentTotalTcpJob(TaldaTroAbstractDevice device) : base(device) { }
		#endregion constructor

		#region process job
		/// <summary>
		/// Layout: a 4-byte code, 2 unused bytes, then 24 four-byte values in four blocks of six
		/// (daily, monthly, term, last month; each block holds customer, pieces, actual price,
		/// planned price, weight, profit), then a 3-byte date, 105 bytes in all. Fields are
		/// assigned as they are read, so on failure the earlier ones stay filled.
		/// </summary>
		public override TaldaTroAbstractFile ProcessJob(byte[] bytes)
		{
			int i = 0;
			TaldaTroDepartmentTotalFile retFile = new TaldaTroDepartmentTotalFile();
			try
			{
				byte[] b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.DepartmentCode = EncodeHelper.BCDToInt(b);
				// These two bytes are read but not stored; consuming them is what places the daily
				// block at offset 6.
				byte reservedByte1 = bytes[i++];
				byte reservedByte2 = bytes[i++];

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.DailyTotalCustomer = EncodeHelper.HexBigEndianToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.DailyTotalPcs = EncodeHelper.HexBigEndianToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				// Price fields are integers in hundredths; the cast to double comes before the
				// division, so 12345 yields 123.45 rather than the integer 123.
				retFile.DailyTotalActualPrice = (double)EncodeHelper.HexBigEndianToInt(b) / 100;

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.DailyTotalPlannedPrice = (double)EncodeHelper.HexBigEndianToInt(b) / 100;

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				// Weight is kept as the raw integer with no scaling, unlike the price and profit
				// fields.
				retFile.DailyTotalWeight = EncodeHelper.HexBigEndianToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.DailyTotalProfit = (double)EncodeHelper.HexBigEndianToInt(b) / 100;

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.MonthlyTotalCustomer = EncodeHelper.HexBigEndianToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.MonthlyTotalPcs = EncodeHelper.HexBigEndianToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.MonthlyTotalActualPrice = (double)EncodeHelper.HexBigEndianToInt(b) / 100;

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.MonthlyTotalPlannedPrice = (double)EncodeHelper.HexBigEndianToInt(b) / 100;

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.MonthlyTotalWeight = EncodeHelper.HexBigEndianToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.MonthlyTotalProfit = (double)EncodeHelper.HexBigEndianToInt(b) / 100;

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.TermTotalCustomer = EncodeHelper.HexBigEndianToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.TermTotalPcs = EncodeHelper.HexBigEndianToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.TermTotalActualPrice = (double)EncodeHelper.HexBigEndianToInt(b) / 100;

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.TermTotalPlannedPrice = (double)EncodeHelper.HexBigEndianToInt(b) / 100;

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.TermTotalWeight = EncodeHelper.HexBigEndianToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.TermTotalProfit = (double)EncodeHelper.HexBigEndianToInt(b) / 100;

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.LastMonthTotalCustomer = EncodeHelper.HexBigEndianToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.LastMonthTotalPcs = EncodeHelper.HexBigEndianToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.LastMonthTotalActualPrice = (double)EncodeHelper.HexBigEndianToInt(b) / 100;

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.LastMonthTotalPlannedPrice = (double)EncodeHelper.HexBigEndianToInt(b) / 100;

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.LastMonthTotalWeight = EncodeHelper.HexBigEndianToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.LastMonthTotalProfit = (double)EncodeHelper.HexBigEndianToInt(b) / 100;

				// The date occupies offsets 102 to 104, and its three BCD bytes become a six-digit
				// string of day, month and two-digit year.
				b = new byte[3];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++];
				string lastActualizationDate = EncodeHelper.BCDToString(b);
				// A date that fails to parse is swallowed here, so the record is not marked
				// corrupted and LastActualizationDate keeps whatever value the new object started
				// with.
				try
				{
					retFile.LastActualizationDate = DateTime.ParseExact(lastActualizationDate, "ddMMyy", CultureInfo.InvariantCulture);
				}
				catch { }
			}
			catch (Exception ex)
			{
				// Because i++ runs before the bounds check, i is one past the offset that failed;
				// a 20-byte array fails reading offset 20 and reports i: 21.
				retFile.IsCorrupted = true;
				retFile.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
			}
			return retFile;
		}
		#endregion process job
	}
}
