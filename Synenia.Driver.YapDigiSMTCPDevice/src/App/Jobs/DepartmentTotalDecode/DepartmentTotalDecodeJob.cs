/*
 * Parses a department totals record: a BCD department code, a two-byte length, then 24 four-byte
 * totals grouped as daily, monthly, term and last-month, and finally a three-byte BCD date. Each
 * group holds six values in the same order: customer count, piece count, actual price, planned
 * price, weight and profit. Counts and weight go through BCDToInt, prices and profit through
 * BCDToDouble. A single running offset walks the buffer, so the read order must match the device
 * layout exactly; a short buffer marks the file corrupted, while a date that will not parse is
 * ignored on its own.
 */
using System;
using System.Globalization;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;
namespace App.Jobs.DepartmentTotalDecode
{
	internal sealed class DepartmentTotalDecodeJob : YapDigiSMTCPAbstractDecodeJob
	{
		public DepartmentTotalDecodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override YapDigiAbstractFile ProcessJob(byte[] receivedMessage)
		{
			// Declared before the try so the catch can report how far reading got.
			int offset = 0;
			YapDigiDepartmentTotalFile yapDigiDepartmentTotalFile = new YapDigiDepartmentTotalFile();
			try
			{
				yapDigiDepartmentTotalFile.DepartmentCode = base.BCDToInt(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				// Read high byte first; the fields that follow sit at fixed positions regardless
				// of its value.
				int recordLength = (int)receivedMessage[offset++] << 8 | (int)receivedMessage[offset++];
				// Daily group starts at offset 6; each group is 6 fields of 4 bytes, so monthly
				// starts at 30, term at 54 and last month at 78.
				yapDigiDepartmentTotalFile.DailyTotalCustomer = base.BCDToInt(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				yapDigiDepartmentTotalFile.DailyTotalPcs = base.BCDToInt(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				// Price and profit fields are decoded with BCDToDouble, unlike the count and
				// weight fields around them.
				yapDigiDepartmentTotalFile.DailyTotalActualPrice = base.BCDToDouble(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				yapDigiDepartmentTotalFile.DailyTotalPlannedPrice = base.BCDToDouble(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				yapDigiDepartmentTotalFile.DailyTotalWeight = base.BCDToInt(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				yapDigiDepartmentTotalFile.DailyTotalProfit = base.BCDToDouble(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				// Monthly group, same six-field order as the daily one.
				yapDigiDepartmentTotalFile.MonthlyTotalCustomer = base.BCDToInt(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				yapDigiDepartmentTotalFile.MonthlyTotalPcs = base.BCDToInt(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				yapDigiDepartmentTotalFile.MonthlyTotalActualPrice = base.BCDToDouble(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				yapDigiDepartmentTotalFile.MonthlyTotalPlannedPrice = base.BCDToDouble(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				yapDigiDepartmentTotalFile.MonthlyTotalWeight = base.BCDToInt(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				yapDigiDepartmentTotalFile.MonthlyTotalProfit = base.BCDToDouble(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				// Term group, same order again.
				yapDigiDepartmentTotalFile.TermTotalCustomer = base.BCDToInt(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				yapDigiDepartmentTotalFile.TermTotalPcs = base.BCDToInt(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				yapDigiDepartmentTotalFile.TermTotalActualPrice = base.BCDToDouble(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				yapDigiDepartmentTotalFile.TermTotalPlannedPrice = base.BCDToDouble(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				yapDigiDepartmentTotalFile.TermTotalWeight = base.BCDToInt(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				yapDigiDepartmentTotalFile.TermTotalProfit = base.BCDToDouble(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				// Last-month group; after its profit field the offset is 102.
				yapDigiDepartmentTotalFile.LastMonthTotalCustomer = base.BCDToInt(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				yapDigiDepartmentTotalFile.LastMonthTotalPcs = base.BCDToInt(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				yapDigiDepartmentTotalFile.LastMonthTotalActualPrice = base.BCDToDouble(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				yapDigiDepartmentTotalFile.LastMonthTotalPlannedPrice = base.BCDToDouble(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				yapDigiDepartmentTotalFile.LastMonthTotalWeight = base.BCDToInt(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				yapDigiDepartmentTotalFile.LastMonthTotalProfit = base.BCDToDouble(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				// Bytes 102 to 104 become digit text, expected as day, month and two-digit year
				// for the ddMMyy format below; the full record is 105 bytes.
				string dateText = base.BCDToString(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				// Nested catch so a date that does not parse leaves LastActualizationDate at its
				// default without marking an otherwise readable record as corrupted.
				try
				{
					// Invariant culture keeps parsing independent of the machine's regional
					// settings.
					yapDigiDepartmentTotalFile.LastActualizationDate = DateTime.ParseExact(dateText, "ddMMyy", CultureInfo.InvariantCulture);
				}
				catch
				{
				}
			}
			catch (Exception ex)
			{
				yapDigiDepartmentTotalFile.IsCorrupted = true;
				// offset is one past the index that failed, since offset++ runs before the array
				// access.
				yapDigiDepartmentTotalFile.CorruptedInfo = "i: " + offset.ToString() + " - " + ex.ToString();
			}
			return yapDigiDepartmentTotalFile;
		}
	}
}
