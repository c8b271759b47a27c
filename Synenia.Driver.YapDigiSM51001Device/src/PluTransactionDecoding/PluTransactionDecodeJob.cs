/*
 * Decodes one PLU transaction record into a YapDigiPLUTransactionFile, including a timestamp,
 * prices, a traceability code and a variable-length item name. Fields are read in fixed order
 * through one offset cursor, and only the name's length is taken from the data itself. Unlike the
 * total decoders, a date or time that fails to parse is not caught locally, so it stops decoding
 * and marks the record corrupted.
 */
using System;
using System.Globalization;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using DecodeJobs;
namespace PluTransactionDecoding
{
	internal sealed class PluTransactionDecodeJob : YapDigiDecodeJobBase
	{
		public PluTransactionDecodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		/// <summary>
		/// The fixed part spans offsets 0-56 (the name length byte is at 56), then the name bytes
		/// follow; a 10-byte name makes a 67-byte record.
		/// </summary>
		public override YapDigiAbstractFile ProcessJob(byte[] data)
		{
			YapDigiPLUTransactionFile yapDigiPLUTransactionFile = new YapDigiPLUTransactionFile();
			int offset = 0;
			try
			{
				byte[] buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiPLUTransactionFile.TransactionNumber = (int)base.BCDToInt(buffer);
				int recordLength = (data[offset++] << 8) + data[offset++];
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiPLUTransactionFile.PluNumber = base.HexBigEndianToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				// Unit price and total price are decoded as BCD doubles, while PLU number, weight
				// and quantity use HexBigEndianToInt.
				yapDigiPLUTransactionFile.UnitPrice = base.BCDToDouble(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiPLUTransactionFile.Weight = (double)base.HexBigEndianToInt(buffer);
				buffer = new byte[2];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				yapDigiPLUTransactionFile.Quantity = (int)base.HexBigEndianToInt(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiPLUTransactionFile.TotalPrice = base.BCDToDouble(buffer);
				buffer = new byte[3];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				string dateText = base.BCDToString(buffer);
				buffer = new byte[2];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				string timeText = base.BCDToString(buffer);
				// Date text (offsets 24-26) and time text (27-28) are joined and must match
				// ddMMyyHHmm exactly; a mismatch throws into the outer catch and leaves every
				// later field undecoded.
				yapDigiPLUTransactionFile.DateTime = DateTime.ParseExact(dateText + timeText, "ddMMyyHHmm", CultureInfo.InvariantCulture);
				buffer = new byte[5];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				buffer[4] = data[offset++];
				yapDigiPLUTransactionFile.TraceabilityCode = base.BCDToString(buffer);
				// Offsets 34-38 are skipped without being read, which puts the scale number at
				// offset 39.
				offset += 5;
				yapDigiPLUTransactionFile.ScaleNumber = (int)data[offset++];
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiPLUTransactionFile.BeforePrice = base.BCDToDouble(buffer);
				buffer = new byte[4];
				buffer[0] = data[offset++];
				buffer[1] = data[offset++];
				buffer[2] = data[offset++];
				buffer[3] = data[offset++];
				yapDigiPLUTransactionFile.AfterPrice = base.BCDToDouble(buffer);
				string text = string.Empty;
				buffer = new byte[7];
				for (int i = 0; i < 7; i++)
				{
					buffer[i] = data[offset++];
				}
				text = base.HexLittleEndianToString(buffer);
				// Seven bytes at offsets 48-54 become text, and every NUL character is removed
				// from it wherever it occurs.
				yapDigiPLUTransactionFile.ItemCode = text.Replace("\0", string.Empty);
				YapDigiDeviceString yapDigiDeviceString = new YapDigiDeviceString();
				text = string.Empty;
				// The font-size byte at offset 55 is cast to YapDigiSMTCPFontSizeTypes and mapped
				// by GetFontSize.
				yapDigiDeviceString.FontSize = base.GetFontSize((YapDigiSMTCPFontSizeTypes)data[offset++]);
				// The length byte at offset 56 sizes the name buffer from 0 to 255; 0 gives an
				// empty buffer, and a length that runs past the end of data throws and flags
				// corruption.
				byte nameLength = data[offset++];
				buffer = new byte[nameLength];
				for (int j = 0; j < (int)nameLength; j++)
				{
					buffer[j] = data[offset++];
				}
				text = base.BytesToString(buffer);
				yapDigiDeviceString.Text = text;
				yapDigiPLUTransactionFile.ItemName = yapDigiDeviceString;
			}
			catch (Exception ex)
			{
				yapDigiPLUTransactionFile.IsCorrupted = true;
				// The offset points one past the index that failed.
				yapDigiPLUTransactionFile.CorruptedInfo = "i: " + offset.ToString() + " - " + ex.ToString();
			}
			return yapDigiPLUTransactionFile;
		}
	}
}
