/*
 * Decodes one PLU-totals record from a TCP byte array into a TaldaTroPluTotalFile. A single cursor
 * i moves through a fixed layout: header fields, then six blocks of five values (actual price,
 * planned price, pieces, weight, profit). The blocks hold daily, term, prepack daily, prepack
 * term, discount and term discount totals. Prices and profits are integers in hundredths divided
 * by 100, pieces take 2 bytes and the other values take 4. Any exception stops decoding and marks
 * the result corrupted, while a bad date on its own is ignored.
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
	/// Plu toplamları dosyasının TCP/IP üzerinden çözümlenmesi
	/// </summary>
	sealed class TaldaTroSm51001DecodePluTotalTcpJob : TaldaTroSM51001AbstractDecodeJob
	{
		#region constructor
		public TaldaTroSm51001DecodePluTotalTcpJob(TaldaTroAbstractDevice device) : base(device) { }
		#endregion constructor

		#region process job
		/// <summary>
		/// Offsets: PLU number at 0–3, two unused bytes, EAN at 6–12, one skipped byte, main group
		/// at 14–15, then five 18-byte blocks from 16 to 105, the date at 106–108, another skipped
		/// byte, and the term discount block at 110–127, 128 bytes in all.
		/// </summary>
		public override TaldaTroAbstractFile ProcessJob(byte[] bytes)
		{
			int i = 0;
			TaldaTroPluTotalFile retFile = new TaldaTroPluTotalFile();
			try
			{
				byte[] b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.PLUNumber = EncodeHelper.BCDToInt(b);
				byte reservedByte1 = bytes[i++];
				byte reservedByte2 = bytes[i++];

				// Seven BCD bytes hold up to 14 digits of the barcode, of which only the first 13
				// characters are kept.
				b = new byte[7];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				b[4] = bytes[i++]; b[5] = bytes[i++]; b[6] = bytes[i++];
				string ean = EncodeHelper.BCDToString(b);
				// Substring throws if BCDToString returned fewer than 13 characters; the catch
				// below handles that and marks the record corrupted.
				retFile.EANData = ean.Substring(0, 13);
				// Skips offset 13, so the 2-byte main group code is read from offsets 14 and 15.
				i++;
				b = new byte[2];
				b[0] = bytes[i++]; b[1] = bytes[i++];
				retFile.MainGroupCode = EncodeHelper.HexBigEndianToInt(b);
				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				// The cast comes before the division, so 250 hundredths becomes 2.5 rather than
				// the integer 2.
				retFile.DailyTotalActualPrice = (double)EncodeHelper.HexBigEndianToInt(b) / 100;

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.DailyTotalPlannedPrice = (double)EncodeHelper.HexBigEndianToInt(b) / 100;

				// Piece counts in this record are 2 bytes wide, unlike the 4-byte counts in the
				// department record, so each block is 4 + 4 + 2 + 4 + 4 = 18 bytes.
				b = new byte[2];
				b[0] = bytes[i++]; b[1] = bytes[i++];
				retFile.DailyTotalPcs = EncodeHelper.HexBigEndianToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.DailyTotalWeight = EncodeHelper.HexBigEndianToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.DailyTotalProfit = (double)EncodeHelper.HexBigEndianToInt(b) / 100;

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.TermTotalActualPrice = (double)EncodeHelper.HexBigEndianToInt(b) / 100;

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.TermTotalPlannedPrice = (double)EncodeHelper.HexBigEndianToInt(b) / 100;

				b = new byte[2];
				b[0] = bytes[i++]; b[1] = bytes[i++];
				retFile.TermTotalPcs = EncodeHelper.HexBigEndianToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.TermTotalWeight = EncodeHelper.HexBigEndianToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.TermTotalProfit = (double)EncodeHelper.HexBigEndianToInt(b) / 100;

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.PrepackDailyTotalActualPrice = (double)EncodeHelper.HexBigEndianToInt(b) / 100;

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.PrepackDailyTotalPlannedPrice = (double)EncodeHelper.HexBigEndianToInt(b) / 100;

				b = new byte[2];
				b[0] = bytes[i++]; b[1] = bytes[i++];
				retFile.PrepackDailyTotalPcs = EncodeHelper.HexBigEndianToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.PrepackDailyTotalWeight = EncodeHelper.HexBigEndianToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.PrepackDailyTotalProfit = (double)EncodeHelper.HexBigEndianToInt(b) / 100;

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.PrepackTermTotalActualPrice = (double)EncodeHelper.HexBigEndianToInt(b) / 100;

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.PrepackTermTotalPlannedPrice = (double)EncodeHelper.HexBigEndianToInt(b) / 100;

				b = new byte[2];
				b[0] = bytes[i++]; b[1] = bytes[i++];
				retFile.PrepackTermTotalPcs = EncodeHelper.HexBigEndianToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.PrepackTermTotalWeight = EncodeHelper.HexBigEndianToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.PrepackTermTotalProfit = (double)EncodeHelper.HexBigEndianToInt(b) / 100;

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.DiscountTotalActualPrice = (double)EncodeHelper.HexBigEndianToInt(b) / 100;

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.DiscountTotalPlannedPrice = (double)EncodeHelper.HexBigEndianToInt(b) / 100;

				b = new byte[2];
				b[0] = bytes[i++]; b[1] = bytes[i++];
				retFile.DiscountTotalPcs = EncodeHelper.HexBigEndianToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.DiscountTotalWeight = EncodeHelper.HexBigEndianToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.DiscountTotalProfit = (double)EncodeHelper.HexBigEndianToInt(b) / 100;

				b = new byte[3];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++];
				string lastActualizationDate = EncodeHelper.BCDToString(b);
				// Swallowing a parse failure matters here because decoding continues afterwards;
				// without the inner catch, a bad date would leave the term discount fields unread
				// and flag the record corrupted.
				try
				{
					retFile.LastActualizationDate = DateTime.ParseExact(lastActualizationDate, "ddMMyy", CultureInfo.InvariantCulture);
				}
				catch { }

				// Skips offset 109, so the term discount block begins at 110.
				i++;

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.TermDiscountTotalActualPrice = (double)EncodeHelper.HexBigEndianToInt(b) / 100;

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.TermDiscountTotalPlannedPrice = (double)EncodeHelper.HexBigEndianToInt(b) / 100;

				b = new byte[2];
				b[0] = bytes[i++]; b[1] = bytes[i++];
				retFile.TermDiscountTotalPcs = EncodeHelper.HexBigEndianToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.TermDiscountTotalWeight = EncodeHelper.HexBigEndianToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.TermDiscountTotalProfit = (double)EncodeHelper.HexBigEndianToInt(b) / 100;
			}
			catch (Exception ex)
			{
				// i is already one past the failing offset, because the increment runs before the
				// bounds check.
				retFile.IsCorrupted = true;
				retFile.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
			}
			return retFile;
		}
		#endregion process job
	}
}
