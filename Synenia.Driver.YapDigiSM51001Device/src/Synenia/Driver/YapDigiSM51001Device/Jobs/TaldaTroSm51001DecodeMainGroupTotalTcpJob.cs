/*
 * Decodes one main-group-totals record from a TCP byte array into a TaldaTroMainGroupTotalFile,
 * reading fields in a fixed order with a single cursor i. Unlike the department and PLU total
 * decoders, every numeric field here goes through BCD helpers: counts use BCDToInt and money uses
 * BCDToDouble, with no division by 100 in this code. Any exception during the walk marks the
 * result corrupted and records the cursor position.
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
	/// Ana grup toplamları dosyasının TCP/IP üzerinden çözümlenmesi
	/// </summary>
	sealed class TaldaTroSm51001DecodeMainGroupTotalTcpJob : TaldaTroSM51001AbstractDecodeJob
	{
		#region constructor
		public TaldaTroSm51001DecodeMainGroupTotalTcpJob(TaldaTroAbstractDevice device) : base(device) { }
		#endregion constructor

		#region process job
		/// <summary>
		/// Layout: a 4-byte group code and 4 bytes skipped, then two blocks of nine four-byte
		/// values (daily, then term; each holds customer, pieces, actual price, planned price,
		/// weight, discount, refund count, refund price, profit), then a 3-byte date, 83 bytes in
		/// all.
		/// </summary>
		public override TaldaTroAbstractFile ProcessJob(byte[] bytes)
		{
			int i = 0;
			TaldaTroMainGroupTotalFile retFile = new TaldaTroMainGroupTotalFile();
			try
			{
				byte[] b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.MainGroupCode = EncodeHelper.BCDToInt(b);
				// Two bytes are read into unused locals and two more are skipped with i++, so the
				// daily block starts at offset 8; both forms only advance the cursor.
				byte reservedByte1 = bytes[i++];
				byte reservedByte2 = bytes[i++];
				i++;
				i++;

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.DailyTotalCustomer = EncodeHelper.BCDToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.DailyTotalPcs = EncodeHelper.BCDToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.DailyTotalActualPrice = EncodeHelper.BCDToDouble(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.DailyTotalPlannedPrice = EncodeHelper.BCDToDouble(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.DailyTotalWeight = EncodeHelper.BCDToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.DailyTotalDiscountPrice = EncodeHelper.BCDToDouble(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.DailyTotalNumberOfRefund = EncodeHelper.BCDToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.DailyTotalRefundPrice = EncodeHelper.BCDToDouble(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.DailyTotalProfit = EncodeHelper.BCDToDouble(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				// The term block starts at offset 44, right after the nine daily values (8 + 9 ×
				// 4).
				retFile.TermTotalCustomer = EncodeHelper.BCDToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.TermTotalPcs = EncodeHelper.BCDToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.TermTotalActualPrice = EncodeHelper.BCDToDouble(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.TermTotalPlannedPrice = EncodeHelper.BCDToDouble(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.TermTotalWeight = EncodeHelper.BCDToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.TermTotalDiscountPrice = EncodeHelper.BCDToDouble(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.TermTotalNumberOfRefund = EncodeHelper.BCDToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.TermTotalRefundPrice = EncodeHelper.BCDToDouble(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.TermTotalProfit = EncodeHelper.BCDToDouble(b);

				// The date bytes sit at offsets 80 to 82 and are turned into a ddMMyy string.
				b = new byte[3];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++];
				string lastActualizationDate = EncodeHelper.BCDToString(b);
				// A bad date is ignored, which leaves LastActualizationDate at the object's
				// initial value and the record not corrupted.
				try
				{
					retFile.LastActualizationDate = DateTime.ParseExact(lastActualizationDate, "ddMMyy", CultureInfo.InvariantCulture);
				}
				catch { }
			}
			catch (Exception ex)
			{
				// A record shorter than 83 bytes ends here, and the fields read before the failure
				// remain set on the returned object.
				retFile.IsCorrupted = true;
				retFile.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
			}
			return retFile;
		}
		#endregion process job
	}
}
