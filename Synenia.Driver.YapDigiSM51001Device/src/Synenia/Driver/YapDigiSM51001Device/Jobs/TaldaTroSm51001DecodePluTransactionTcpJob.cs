/*
 * Decodes one PLU transaction record from a TCP byte array into a TaldaTroPluTransactionFile. It
 * mixes BCD and HexBigEndianToInt fields at fixed offsets and ends with a variable-length item
 * name. A single cursor i drives the reads, and any exception, including an unparsable date and
 * time, marks the result corrupted.
 */
using System;
using Synenia.Driver.TaldaTroDevice;
using Synenia.Driver.TaldaTroDevice.Jobs;
using Synenia.Driver.TaldaTroFiles;
using Synenia.Driver.TaldaTroFiles.CustomDataTypes;
using Synenia.Driver.TaldaTroSMTCPDevice.Enums;
using Synenia.Driver.TaldaTroSMTCPDevice.Jobs;
using System.Globalization;

namespace Synenia.Driver.YapDigiSM51001Device.Jobs
{
	/// <summary>
	/// PLU işlem kaydı dosyasının TCP/IP üzerinden çözümlenmesi
	/// </summary>
	sealed class TaldaTroSm51001DecodePluTransactionTcpJob : TaldaTroSM51001AbstractDecodeJob
	{
		#region constructor
		public TaldaTroSm51001DecodePluTransactionTcpJob(TaldaTroAbstractDevice device) : base(device) { }
		#endregion constructor

		#region process job
		/// <summary>
		/// The fixed part runs to offset 56. Prices are BCD; the PLU number, weight and quantity go
		/// through HexBigEndianToInt; the date is at 24–26 and the time at 27–28. Byte 56 is the
		/// name length, so a whole record is 57 + length bytes.
		/// </summary>
		public override TaldaTroAbstractFile ProcessJob(byte[] bytes)
		{
			TaldaTroPluTransactionFile retFile = new TaldaTroPluTransactionFile();
			int i = 0;
			try
			{
				byte[] b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.TransactionNumber = EncodeHelper.BCDToInt(b);
				byte reservedByte1 = bytes[i++];
				byte reservedByte2 = bytes[i++];

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.PluNumber = EncodeHelper.HexBigEndianToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.UnitPrice = EncodeHelper.BCDToDouble(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.Weight = EncodeHelper.HexBigEndianToInt(b);

				b = new byte[2];
				b[0] = bytes[i++]; b[1] = bytes[i++];
				retFile.Quantity = EncodeHelper.HexBigEndianToInt(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.TotalPrice = EncodeHelper.BCDToDouble(b);

				b = new byte[3];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++];
				string transactionDate = EncodeHelper.BCDToString(b);
				try
				{
					DateTime.Parse(transactionDate);
				}
				catch
				{ }
				// The date and time strings are joined as ddMMyyHHmm. This parse sits outside any
				// inner try, so a bad timestamp stops decoding and leaves every later field unset.
				b = new byte[2];
				b[0] = bytes[i++]; b[1] = bytes[i++];
				string transactionTime = EncodeHelper.BCDToString(b);
				retFile.DateTime = DateTime.ParseExact(transactionDate + transactionTime, "ddMMyyHHmm", CultureInfo.InvariantCulture);

				b = new byte[5];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				b[4] = bytes[i++];
				retFile.TraceabilityCode = EncodeHelper.BCDToString(b);
				// Skips 5 bytes after the traceability code, so the scale number is read from
				// offset 39.
				i += 5;

				// Stored as the raw byte, without BCD decoding.
				retFile.ScaleNumber = bytes[i++];

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.BeforePrice = EncodeHelper.BCDToDouble(b);

				b = new byte[4];
				b[0] = bytes[i++]; b[1] = bytes[i++]; b[2] = bytes[i++]; b[3] = bytes[i++];
				retFile.AfterPrice = EncodeHelper.BCDToDouble(b);

				string itemCode = string.Empty;
				b = new byte[7];
				for (int k = 0; k < 7; k++)
				{
					b[k] = bytes[i++];
				}
				itemCode = EncodeHelper.HexLittleEndianToString(b);

				// NUL characters are removed from the seven-byte code, so a zero-filled tail
				// leaves no trailing characters in ItemCode.
				retFile.ItemCode = itemCode.Replace("\0", string.Empty);

				TaldaTroDeviceString itemName = new TaldaTroDeviceString();

				itemCode = string.Empty;
				// Font size and character encoding come from the base job. The length byte that
				// follows sets how many name bytes are read, and a length of 0 gives a zero-length
				// array.
				itemName.FontSize = GetFontSize((TaldaTroSMTCPFontSizeTypes)bytes[i++]);
				byte len = bytes[i++];
				b = new byte[len];
				for (int k = 0; k < len; k++)
				{
					b[k] = bytes[i++];
				}
				itemCode = EncodeHelper.BytesToString(b, CharacterEncoding);


				itemName.Text = itemCode;

				retFile.ItemName = itemName;
			}
			catch (Exception ex)
			{
				retFile.IsCorrupted = true;
				retFile.CorruptedInfo = "i: " + i.ToString() + " - " + ex.ToString();
			}
			return retFile;
		}
		#endregion process job
	}
}
