/*
 * Decodes a clerk totals record, a long comma-separated list of counters and amounts, into a
 * YapDigiClerkTotalFile. It walks the fields strictly by position. Fields the object has no place
 * for are passed over with a bare ++index, so every later position depends on each skip and read
 * above it. Integers are parsed with int.Parse under the current culture, and amounts with
 * double.Parse under the invariant culture. Any failure, including a record that is too short,
 * marks the result corrupted rather than throwing.
 */
using System;
using System.Globalization;
using System.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;
using SmftpDecoding;

namespace Synenia.Driver.YapDigiSMFTPDevice.JobProcessors
{
    internal sealed class ClerkTotalFileReader : SmftpDecodeJobBase
    {
        #region Constructor
        public ClerkTotalFileReader(YapDigiAbstractDevice device)
            : base(device)
        {
        }
        #endregion

        #region Method: ProcessJob
        public override YapDigiAbstractFile ProcessJob(string fileContent)
        {
            YapDigiClerkTotalFile result = new YapDigiClerkTotalFile();
            int index = 0;
            // The record needs at least 54 fields, positions 0 through 53. With fewer, the last
            // read throws an index error, which the catch records as corruption.
            string[] parts = YapCSVKontroler.Interpretuj(fileContent, ',').ToArray();
            try
            {
                result.ClerkNumber = int.Parse(parts[index++]);
                // Positions 1 to 3 are skipped, so TotalWorkingTime is read from position 4.
                ++index; // Clerk.Type
                ++index; // Clerk.Name
                ++index; // Clerk.Password

                result.TotalWorkingTime = int.Parse(parts[index++]);
                result.NumberOfCustomers = int.Parse(parts[index++]);
                result.NumberOfItem = int.Parse(parts[index++]);
                // Positions 7 to 10 are skipped, so Weight comes from position 11.
                ++index; // StartTime
                ++index; // TotalStart
                ++index; // FinishTime
                ++index; // TotalFinish
                result.Weight = int.Parse(parts[index++]);
                result.RefundItemCount = int.Parse(parts[index++]);
                // The invariant culture makes '.' the decimal separator whatever the machine's
                // locale, so "12.50" reads as 12.5.
                result.RefundPrice = double.Parse(parts[index++], CultureInfo.InvariantCulture);
                result.AllPickoutRefundItemCount = int.Parse(parts[index++]);
                result.AllPickoutRefundPrice = double.Parse(parts[index++], CultureInfo.InvariantCulture);
                result.AllRCTCorrectItemCount = int.Parse(parts[index++]);
                result.AllRCTCorrectRCTCount = int.Parse(parts[index++]);
                result.AllRCTCorrectPrice = double.Parse(parts[index++], CultureInfo.InvariantCulture);
                result.ValueOfSale = double.Parse(parts[index++], CultureInfo.InvariantCulture);
                result.ValueOfGST = double.Parse(parts[index++], CultureInfo.InvariantCulture);
                result.ValueOfSaleGSTFree = double.Parse(parts[index++], CultureInfo.InvariantCulture);
                result.ValueOfCash = double.Parse(parts[index++], CultureInfo.InvariantCulture);      // Prodej v HOTOVOSTI VCETNE
                result.CountOfCash = int.Parse(parts[index++]);
                result.ValueOfGSTCashSale = double.Parse(parts[index++], CultureInfo.InvariantCulture);
                result.ValueOfCashGSTFree = double.Parse(parts[index++], CultureInfo.InvariantCulture);
                result.ValueOfCredit = double.Parse(parts[index++], CultureInfo.InvariantCulture);
                result.CountOfCredit = int.Parse(parts[index++]);
                result.ValueOfGSTCreditSale = double.Parse(parts[index++], CultureInfo.InvariantCulture);
                result.ValueOfCreditGSTFree = double.Parse(parts[index++], CultureInfo.InvariantCulture);
                result.ValueOfGST = double.Parse(parts[index++], CultureInfo.InvariantCulture);
                ++index; // PaidOutCount
                ++index; // PaidOutValue
                result.ValueOfCancellation = double.Parse(parts[index++], CultureInfo.InvariantCulture);
                result.CountOfCancellation = int.Parse(parts[index++]);
                ++index; // DiscountCount
                result.ValueOfRefundCash = double.Parse(parts[index++], CultureInfo.InvariantCulture);
                result.CountOfRefundCash = int.Parse(parts[index++]);
                result.ValueOfRefundCredit = double.Parse(parts[index++], CultureInfo.InvariantCulture);
                result.CountOfRefundCredit = int.Parse(parts[index++]);
                // Positions 40 to 43 are skipped before the EFT cash amount at position 44.
                ++index; // RWT01Count
                ++index; // RWT01GST
                ++index; // RWT01Value
                ++index; // GSTStatus
                result.ValueOfEFTCash = double.Parse(parts[index++], CultureInfo.InvariantCulture);
                result.CountOfEFTCash = int.Parse(parts[index++]);
                result.GSTVoucher = double.Parse(parts[index++], CultureInfo.InvariantCulture);
                // Positions 47 to 51 are skipped, and the two reads that follow use positions 52
                // and 53.
                ++index; // VatChequeDataCount
                ++index; // VatChequeDataValueEntried
                ++index; // VatChequeDataValueRefused
                ++index; // VatChequeDataProcessed
                ++index; // VatChequeDataVoided
                result.ValueOfRefundCash = double.Parse(parts[index++], CultureInfo.InvariantCulture); // Vraceni v hotovosti
                result.RefundItemCount = int.Parse(parts[index++]);
            }
            catch (Exception ex)
            {
                // CorruptedInfo records the index after the failing read together with the
                // exception text. Values read before the error remain on the result.
                result.IsCorrupted = true;
                result.CorruptedInfo = string.Format("i: {0} - {1}", index, ex.ToString());
            }
            return result;
        }
        #endregion
    }
}
