using System;
using System.Globalization;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;
namespace App.Jobs.DepartmentTotalDecode
{
	/// <summary>
	/// Reads department sales totals: four periods (daily, monthly, term, last month), each with
	/// the same six four-byte BCD counters in the same order, then a three-byte date.
	/// </summary>
	internal sealed class DepartmentTotalDecodeJob : YapDigiSMTCPAbstractDecodeJob
	{
		public DepartmentTotalDecodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override YapDigiAbstractFile ProcessJob(byte[] receivedMessage)
		{
			int num = 0;
			YapDigiDepartmentTotalFile yapDigiDepartmentTotalFile = new YapDigiDepartmentTotalFile();
			try
			{
				yapDigiDepartmentTotalFile.DepartmentCode = base.BCDToInt(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				// Length prefix, read only to step past it.
				int num2 = (int)receivedMessage[num++] << 8 | (int)receivedMessage[num++];
				yapDigiDepartmentTotalFile.DailyTotalCustomer = base.BCDToInt(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				yapDigiDepartmentTotalFile.DailyTotalPcs = base.BCDToInt(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				// Price and profit fields go through BCDToDouble, while counts and weight stay
				// integers; keep each field on its own converter.
				yapDigiDepartmentTotalFile.DailyTotalActualPrice = base.BCDToDouble(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				yapDigiDepartmentTotalFile.DailyTotalPlannedPrice = base.BCDToDouble(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				yapDigiDepartmentTotalFile.DailyTotalWeight = base.BCDToInt(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				yapDigiDepartmentTotalFile.DailyTotalProfit = base.BCDToDouble(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				// Monthly block repeats the daily layout exactly; each block is 24 bytes.
				yapDigiDepartmentTotalFile.MonthlyTotalCustomer = base.BCDToInt(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				yapDigiDepartmentTotalFile.MonthlyTotalPcs = base.BCDToInt(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				yapDigiDepartmentTotalFile.MonthlyTotalActualPrice = base.BCDToDouble(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				yapDigiDepartmentTotalFile.MonthlyTotalPlannedPrice = base.BCDToDouble(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				yapDigiDepartmentTotalFile.MonthlyTotalWeight = base.BCDToInt(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				yapDigiDepartmentTotalFile.MonthlyTotalProfit = base.BCDToDouble(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				// Term block starts 48 bytes after the daily block.
				yapDigiDepartmentTotalFile.TermTotalCustomer = base.BCDToInt(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				yapDigiDepartmentTotalFile.TermTotalPcs = base.BCDToInt(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				yapDigiDepartmentTotalFile.TermTotalActualPrice = base.BCDToDouble(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				yapDigiDepartmentTotalFile.TermTotalPlannedPrice = base.BCDToDouble(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				yapDigiDepartmentTotalFile.TermTotalWeight = base.BCDToInt(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				yapDigiDepartmentTotalFile.TermTotalProfit = base.BCDToDouble(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				// Last-month block, followed by the date at offset 6 + 4*24 = 102.
				yapDigiDepartmentTotalFile.LastMonthTotalCustomer = base.BCDToInt(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				yapDigiDepartmentTotalFile.LastMonthTotalPcs = base.BCDToInt(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				yapDigiDepartmentTotalFile.LastMonthTotalActualPrice = base.BCDToDouble(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				yapDigiDepartmentTotalFile.LastMonthTotalPlannedPrice = base.BCDToDouble(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				yapDigiDepartmentTotalFile.LastMonthTotalWeight = base.BCDToInt(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				yapDigiDepartmentTotalFile.LastMonthTotalProfit = base.BCDToDouble(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				// Three BCD bytes give six digits in day, month, two-digit year order, e.g. 15 03
				// 24 -> "150324".
				string str = base.BCDToString(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				// An unparsable date leaves LastActualizationDate unset without flagging the
				// record; only read errors mark it corrupted.
				try
				{
					yapDigiDepartmentTotalFile.LastActualizationDate = DateTime.ParseExact(str, "ddMMyy", CultureInfo.InvariantCulture);
				}
				catch
				{
				}
			}
			catch (Exception ex)
			{
				// Any read past the end flags the record and records the offset reached.
				yapDigiDepartmentTotalFile.IsCorrupted = true;
				yapDigiDepartmentTotalFile.CorruptedInfo = "i: " + num.ToString() + " - " + ex.ToString();
			}
			return yapDigiDepartmentTotalFile;
		}
	}
}
