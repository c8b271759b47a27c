/*
 * Reads clerk total records into YapDigiClerkTotalFile and writes a short clerk total line back.
 * Decoding walks a fixed column layout with one index, storing some counters and amounts and
 * skipping others. The order of the reads is the layout, so moving or removing an i++ shifts every
 * later field. Money columns use double.Parse with the invariant culture, so amounts need a dot as
 * the decimal separator. On any exception the partly filled file is returned marked as corrupted.
 */
using System;
using System.Globalization;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
	internal sealed class YapDigiSMFTPDecodeClerkTotalCsvJob : YapDigiSMFTPAbstractDecodeCsvJob
	{
		public YapDigiSMFTPDecodeClerkTotalCsvJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override YapDigiAbstractFile ProcessJob(string[] fields)
		{
			var file = new YapDigiClerkTotalFile();
			var i = 0;

			try
			{
				file.ClerkNumber = int.Parse(fields[i++]);
				i++; // Flag
				i++; // Data_Status
				i++; // TimeCard
				i++; // TimeStampZone
				file.TotalWorkingTime = int.Parse(fields[i++]);
				file.NumberOfCustomers = int.Parse(fields[i++]);
				file.NumberOfItem = int.Parse(fields[i++]);
				i++; // Term9_MarginSalesAmount
				i++; // Term9_MarginSalesInternalTax
				i++; // totalAmountOfLossSale
				i++; // totalAmountOfService
				// Columns 8 to 11 were skipped without being read, so Weight comes from column 12.
				file.Weight = int.Parse(fields[i++]);
				file.RefundItemCount = int.Parse(fields[i++]);
				file.RefundPrice = double.Parse(fields[i++], CultureInfo.InvariantCulture);

				file.AllPickoutRefundItemCount = int.Parse(fields[i++]);
				file.AllPickoutRefundPrice = double.Parse(fields[i++], CultureInfo.InvariantCulture);
				file.AllRCTCorrectItemCount = int.Parse(fields[i++]);
				file.AllRCTCorrectRCTCount = int.Parse(fields[i++]);
				file.AllRCTCorrectPrice = double.Parse(fields[i++], CultureInfo.InvariantCulture);

				file.ValueOfSale = double.Parse(fields[i++], CultureInfo.InvariantCulture);
				file.ValueOfSaleGSTInc = double.Parse(fields[i++], CultureInfo.InvariantCulture);
				file.ValueOfSaleGSTFree = double.Parse(fields[i++], CultureInfo.InvariantCulture);

				file.ValueOfCash = double.Parse(fields[i++], CultureInfo.InvariantCulture);
				file.CountOfCash = int.Parse(fields[i++]);
				file.ValueOfGSTCashSale = double.Parse(fields[i++], CultureInfo.InvariantCulture);
				file.ValueOfCashGSTFree = double.Parse(fields[i++], CultureInfo.InvariantCulture);

				file.ValueOfCredit = double.Parse(fields[i++], CultureInfo.InvariantCulture);
				file.CountOfCredit = int.Parse(fields[i++]);
				file.ValueOfGSTCreditSale = double.Parse(fields[i++], CultureInfo.InvariantCulture);
				file.ValueOfCreditGSTFree = double.Parse(fields[i++], CultureInfo.InvariantCulture);

				file.ValueOfGST = double.Parse(fields[i++], CultureInfo.InvariantCulture);
				i++; // Term1_CorrectionAmount
				i++; // Term1_CorrectionInternalTax
				file.ValueOfCancellation = double.Parse(fields[i++], CultureInfo.InvariantCulture);
				file.CountOfCancellation = int.Parse(fields[i++]);

				i++; // Term1_CorrectionCreditAmount
				// Column 36 is skipped, so refund cash is read from column 37.
				file.ValueOfRefundCash = double.Parse(fields[i++], CultureInfo.InvariantCulture);
				file.CountOfRefundCash = int.Parse(fields[i++]);
				file.ValueOfRefundCredit = double.Parse(fields[i++], CultureInfo.InvariantCulture);
				file.CountOfRefundCredit = int.Parse(fields[i++]);

				i++; // BillNoOfCreditRepayment
				i++; // AmountOfCreditRepayment
				i++; // BillNoOfErrorCorrectionCreditRepayment
				i++; // AmountOfErrorCorrectionRepaymentForCredit

				file.ValueOfEFTCash = double.Parse(fields[i++], CultureInfo.InvariantCulture);
				file.CountOfEFTCash = int.Parse(fields[i++]);
				// Column 47 is the last one read, so a record needs at least 48 fields to decode
				// without error.
				file.GSTVoucher = double.Parse(fields[i++], CultureInfo.InvariantCulture);

				// These seven skips touch no field, so records shorter than 55 fields are not
				// flagged as corrupted because of them.
				i++; // No_GiftVoucher
				i++; // Gift_Voucher_Value
				i++; // No_GiftVoucher_Correct
				i++; // GiftVoucher_ValueCorrect
				i++; // GiftVoucher_ValueCorrect_External
				i++; // GiftVoucher_InternalValue_Correct
				i++; // netCurrency_Balance
			}
			catch (Exception e)
			{
				file.IsCorrupted = true;
				// i already points past the field that failed, since the increment happens before
				// parsing.
				file.CorruptedInfo = "i: " + i + " - " + e;
			}
			return file;
		}
	}

	internal sealed class YapDigiSMFTPEncodeClerkTotalCsvJob : YapDigiSMFTPAbstractEncodeJob
	{
		public YapDigiSMFTPEncodeClerkTotalCsvJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override void ProcessJob(YapDigiAbstractFile supportedFile, System.IO.Stream dataStream)
		{
			var file = supportedFile as YapDigiClerkTotalFile;
			var strBuf = string.Empty;
			strBuf = strBuf + file.ClerkNumber + ",";
			// Only the clerk number and the 0 or 1 delete flag are written, each followed by a
			// comma.
			strBuf = strBuf + Convert.ToByte(file.FlagForDeleting) + ",";

			var streamWriter = new System.IO.StreamWriter(dataStream, CharacterEncoding);
			streamWriter.WriteLine(strBuf);
			streamWriter.Flush();
		}
	}
}
