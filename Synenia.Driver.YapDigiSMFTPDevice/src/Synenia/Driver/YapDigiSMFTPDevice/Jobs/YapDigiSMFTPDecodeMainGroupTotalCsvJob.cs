/*
 * Turns one CSV record of main-group totals into a YapDigiMainGroupTotalFile by reading fields in
 * fixed order, with the index i moved past each field as it is used. The daily and term counters
 * are read as Int32 values, and the two date fields are parsed with the invariant culture. If
 * parsing fails, the record is marked corrupted instead of throwing, and it is still returned.
 */
namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs {
	using System;
	using System.Globalization;
	using Synenia.Driver.YapDigiDevice;
	using Synenia.Driver.YapDigiFiles;
	
	
	/// <summary>
	/// Декодирование файла "061_wrk_resultfp.dat".
	/// </summary>
	internal sealed class YapDigiSMFTPDecodeMainGroupTotalCsvJob : YapDigiSMFTPAbstractDecodeCsvJob {
		/// <summary>
		/// 
		/// </summary>
		/// <param name="device"></param>
		public YapDigiSMFTPDecodeMainGroupTotalCsvJob(YapDigiAbstractDevice device) : base(device) {
			//
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="fields"></param>
		/// <returns></returns>
		public override YapDigiAbstractFile ProcessJob(System.String[] fields) {
			// Переменные.
			YapDigiMainGroupTotalFile mt = new YapDigiMainGroupTotalFile();
			// The index i is already past the field that failed when the exception is caught, so
			// CorruptedInfo shows that field's index plus one.
			int i = 0;
			try {
				mt.MainGroupCode = Int32.Parse(fields[i++]);
				i++; // flag for deleting
				// The date field is read before the time field, and the two are joined as yyMMdd
				// plus HHmm.
				mt.CreationDate = DateTime.ParseExact(fields[i++] + fields[i++], "yyMMddHHmm", CultureInfo.InvariantCulture);
				i++; // date time of last update
				i++; // reserved
				mt.DailyTotalCustomer = Int32.Parse(fields[i++]);
				mt.DailyTotalPcs      = Int32.Parse(fields[i++]);
				mt.DailyTotalWeight   = Int32.Parse(fields[i++]);
				mt.DailyTotalActualPrice  = Int32.Parse(fields[i++]);
				mt.DailyTotalPlannedPrice = Int32.Parse(fields[i++]);
				mt.DailyTotalProfit       = Int32.Parse(fields[i++]);
				mt.DailyTotalDiscountPrice = Int32.Parse(fields[i++]);
				mt.DailyTotalNumberOfRefund = Int32.Parse(fields[i++]);
				mt.DailyTotalRefundPrice    = Int32.Parse(fields[i++]);
				mt.TermTotalCustomer = Int32.Parse(fields[i++]);
				mt.TermTotalPcs      = Int32.Parse(fields[i++]);
				mt.TermTotalWeight   = Int32.Parse(fields[i++]);
				mt.TermTotalActualPrice  = Int32.Parse(fields[i++]);
				mt.TermTotalPlannedPrice = Int32.Parse(fields[i++]);
				mt.TermTotalProfit       = Int32.Parse(fields[i++]);
				mt.TermTotalDiscountPrice = Int32.Parse(fields[i++]);
				mt.TermTotalNumberOfRefund = Int32.Parse(fields[i++]);
				mt.TermTotalRefundPrice    = Int32.Parse(fields[i++]);
				mt.LastActualizationDate =
					DateTime.ParseExact(fields[i++], "yyMMdd", CultureInfo.InvariantCulture);
			}
			catch (Exception ex) {
				// Fields set before the failure keep their parsed values.
				mt.IsCorrupted   = true;
				mt.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
			}
			return mt;
		}
	}
}
