/*
 * Decodes one comma-split record of per-PLU sales totals into a YapDigiPLUTotalFile, reading
 * columns strictly by position with a running index. Columns that are not modelled are passed over
 * by advancing the index without reading them. The totals come in four blocks of five counters
 * each (pieces, weight, actual price, planned price, profit), each block covering a daily and a
 * term period. If a column is missing or fails to parse, decoding stops and the partly filled file
 * is returned marked as corrupted.
 */
using System;
using System.Globalization;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
	internal sealed class YapDigiSMFTPDecodePLUTotalCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
	{
		public YapDigiSMFTPDecodePLUTotalCsvJob(YapDigiAbstractDevice device) : base(device) { }

		/// <summary>
		/// The order of the assignments is the column layout, so inserting or removing a read
		/// shifts every later field.
		/// </summary>
		public override YapDigiAbstractFile ProcessJob(string[] fields)
		{
			YapDigiPLUTotalFile supportedFile = new YapDigiPLUTotalFile();

			int index = 0;
			try
			{
				supportedFile.PLUNumber = int.Parse(fields[index++]);

				// The column right after the PLU number is not decoded.
				index++;
				
				// The date and time arrive as two columns and are joined before parsing: a
				// six-digit date and a four-digit time together give the ten characters that
				// "yyMMddHHmm" expects.
				supportedFile.CreationDate = DateTime.ParseExact(fields[index++] + fields[index++], "yyMMddHHmm", CultureInfo.InvariantCulture);
				// Two columns between the creation time and the daily totals are skipped.
				index++;
				index++;
				supportedFile.DailyTotalPcs = int.Parse(fields[index++]);
				supportedFile.DailyTotalWeight = int.Parse(fields[index++]);
				supportedFile.DailyTotalActualPrice = int.Parse(fields[index++]);
				supportedFile.DailyTotalPlannedPrice = int.Parse(fields[index++]);
				supportedFile.DailyTotalProfit = int.Parse(fields[index++]);
				supportedFile.TermTotalPcs = int.Parse(fields[index++]);
				supportedFile.TermTotalWeight = int.Parse(fields[index++]);
				supportedFile.TermTotalActualPrice = int.Parse(fields[index++]);
				supportedFile.TermTotalPlannedPrice = int.Parse(fields[index++]);
				supportedFile.TermTotalProfit = int.Parse(fields[index++]);

				supportedFile.PrepackDailyTotalPcs = int.Parse(fields[index++]);
				supportedFile.PrepackDailyTotalWeight = int.Parse(fields[index++]);
				supportedFile.PrepackDailyTotalActualPrice = int.Parse(fields[index++]);
				supportedFile.PrepackDailyTotalPlannedPrice = int.Parse(fields[index++]);
				supportedFile.PrepackDailyTotalProfit = int.Parse(fields[index++]);
				supportedFile.PrepackTermTotalPcs = int.Parse(fields[index++]);
				supportedFile.PrepackTermTotalWeight = int.Parse(fields[index++]);
				supportedFile.PrepackTermTotalActualPrice = int.Parse(fields[index++]);
				supportedFile.PrepackTermTotalPlannedPrice = int.Parse(fields[index++]);
				supportedFile.PrepackTermTotalProfit = int.Parse(fields[index++]);

				supportedFile.DiscountTotalPcs = int.Parse(fields[index++]);
				supportedFile.DiscountTotalWeight = int.Parse(fields[index++]);
				supportedFile.DiscountTotalActualPrice = int.Parse(fields[index++]);
				supportedFile.DiscountTotalPlannedPrice = int.Parse(fields[index++]);
				supportedFile.DiscountTotalProfit = int.Parse(fields[index++]);
				supportedFile.TermDiscountTotalPcs = int.Parse(fields[index++]);
				supportedFile.TermDiscountTotalWeight = int.Parse(fields[index++]);
				supportedFile.TermDiscountTotalActualPrice = int.Parse(fields[index++]);
				supportedFile.TermDiscountTotalPlannedPrice = int.Parse(fields[index++]);
				supportedFile.TermDiscountTotalProfit = int.Parse(fields[index++]);

				// Only a date is given here, so the parsed value has a time of midnight.
				supportedFile.LastActualizationDate = DateTime.ParseExact(fields[index++], "yyMMdd", CultureInfo.InvariantCulture);
			}
			catch (System.Exception ex)
			{
				// The postfix increment has already run when int.Parse throws, so the index
				// reported is one past the failing column. For example, a bad PLU number gives "i:
				// 1".
				supportedFile.IsCorrupted = true;
				supportedFile.CorruptedInfo = "i: " + index + " - " + ex.ToString();
			}

			return supportedFile;
		}
	}
}
