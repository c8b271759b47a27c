/*
 * Decodes one fixed-layout binary record received over TCP into a YapDigiRTTotalReceiptBufferFile,
 * reading fields strictly in sequence with a single byte cursor. Most numeric fields go through
 * EncodeHelper.BCDToInt, and those holding money or percentages are then divided by 100. Text, the
 * barcode and the timestamp use the helper's string decoders instead. A complete pass consumes 420
 * bytes: a 192-byte block of receipt totals, sixteen 14-byte payment records, and a trailing
 * 4-byte credit record number. Any exception stops decoding early, and the partly filled result is
 * still returned, flagged as corrupted.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using System.Drawing.Imaging;
using System.Globalization;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    /// <summary>
    /// Decoder job for the real-time total receipt buffer record; the text encoding used for the
    /// clerk name comes from the base class through CharacterEncoding.
    /// </summary>
    internal sealed class YapDigiSMTCPDecodeRealTimeTotalReceiptBufferTcpJob : YapDigiSMTCPAbstractDecodeJob
    {
        /// <summary>
        /// Only hands the device to the base decode job; this class keeps no state of its own
        /// between calls.
        /// </summary>
        public YapDigiSMTCPDecodeRealTimeTotalReceiptBufferTcpJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        #region YapDigiSMTCPAbstractDecodeJob Members

        /// <summary>
        /// Walks the byte array once, from the start, writing each decoded field onto a new result
        /// object. The layout is positional only: no length or type markers are read, so every
        /// field's offset depends on the exact widths of all the fields before it.
        /// </summary>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            // Created before the try block so the same object, with whatever fields were set
            // before a failure, can still be returned from the catch path.
            YapDigiRTTotalReceiptBufferFile yapDigiRealTimeTotalReceiptBufferFile = new YapDigiRTTotalReceiptBufferFile();

            // Read cursor shared by every field below; each read advances it by that field's
            // width. Adding, removing or resizing any read shifts every later offset, including
            // the payment records and the credit record number at the end.
            int n = 0;
            try
            {
                /// Record Index
                byte[] buffer = new byte[4];
                // Bytes 0 to 3 hold the record index as BCD.
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                yapDigiRealTimeTotalReceiptBufferFile.RecordIndex = EncodeHelper.BCDToInt(buffer);
                /// Reserved
                n++;
                // Bytes 4 and 5 are skipped, so the nominal transaction count is read from byte 6
                // and buffer status 1 from byte 7.
                n++;
                /// Total Nominal Transaction
                yapDigiRealTimeTotalReceiptBufferFile.TotalNominalTransaction = (int)bytes[n++];
                /// Receipt Buffer Status1
                yapDigiRealTimeTotalReceiptBufferFile.ReceiptBufferStatus1 = (int)bytes[n++];
                /// Reserved
                buffer = new byte[2];
                // Bytes 8 and 9 are read here, which puts the actual and refund transaction counts
                // at bytes 10 and 11, with byte 12 skipped after them.
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                int totalZero = EncodeHelper.BCDToInt(buffer);

                /// Total Actual Transaction
                yapDigiRealTimeTotalReceiptBufferFile.TotalActualTransaction = (int)bytes[n++];
                /// Total Refund Transaction
                yapDigiRealTimeTotalReceiptBufferFile.TotalRefundTransaction = (int)bytes[n++];
                /// Reserved
                n++;
                // Total Clerk Name
                string txt = string.Empty;
                // The clerk name fills a fixed 17-byte slot at bytes 13 to 29, followed by one
                // skipped byte and Status B at byte 31.
                buffer = new byte[17];
                for (int i = 0; i < 17; i++)
                    buffer[i] = bytes[n++];
                // Decoded with the base class's CharacterEncoding, so changing that encoding
                // changes how these 17 bytes turn into text.
                txt = EncodeHelper.BytesToString(buffer, this.CharacterEncoding);
                // Only trailing NUL padding is removed; NULs at the start or in the middle of the
                // name stay in the string.
                yapDigiRealTimeTotalReceiptBufferFile.TotalClerkName = txt.TrimEnd('\0', '\x00');
                /// Reserved
                n++;
                /// Status B
                yapDigiRealTimeTotalReceiptBufferFile.StatusB = (int)bytes[n++];
                /// Total Weight
                buffer = new byte[4];
                // Weight and quantity, at bytes 32 to 35 and 36 to 39, are stored as raw BCD
                // integers with no division by 100, unlike the amount fields that follow.
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                yapDigiRealTimeTotalReceiptBufferFile.TotalWeight = EncodeHelper.BCDToInt(buffer);
                /// Total Quantity
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                yapDigiRealTimeTotalReceiptBufferFile.TotalQuantity = EncodeHelper.BCDToInt(buffer);
                /// SubtotalGrossAmount
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                // Amounts carry two implied decimal places: a BCD value of 12345 is stored as
                // 12345 / 100.0 = 123.45. The division is done in double, so no integer truncation
                // happens.
                yapDigiRealTimeTotalReceiptBufferFile.SubtotalGrossAmount = EncodeHelper.BCDToInt(buffer) / (double)100;
                /// SubtotalGrossPercentage
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                double SubtotalGrossPercentage = EncodeHelper.BCDToInt(buffer) / (double)100;
                /// SubtotalNetAmount
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                yapDigiRealTimeTotalReceiptBufferFile.SubtotalNetAmount = EncodeHelper.BCDToInt(buffer) / (double)100;
                /// SubtotalNetPercentage
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                double SubtotalNetPercentage = EncodeHelper.BCDToInt(buffer) / (double)100;
                /// TotalPriceWithTax
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                yapDigiRealTimeTotalReceiptBufferFile.TotalPriceWithTax = EncodeHelper.BCDToInt(buffer) / (double)100;
                /// SubtotalPriceWithoutTax
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                double SubtotalPriceWithoutTax = EncodeHelper.BCDToInt(buffer) / (double)100;
                /// TotalAmountOfAddOnTax
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                yapDigiRealTimeTotalReceiptBufferFile.TotalAmountOfAddOnTax = EncodeHelper.BCDToInt(buffer) / (double)100;
                /// TotalAmountOfVatTax
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                yapDigiRealTimeTotalReceiptBufferFile.TotalAmountOfVatTax = EncodeHelper.BCDToInt(buffer) / (double)100;
                /// TotalAmountOfAddOnTaxNet
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                double TotalAmountOfAddOnTaxNet = EncodeHelper.BCDToInt(buffer) / (double)100;
                /// TotalAmountOfVatTaxNet
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                double TotalAmountOfVatTaxNet = EncodeHelper.BCDToInt(buffer) / (double)100;
                /// TotalAmountOfAddOnTaxNotIncluded
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                double TotalAmountOfAddOnTaxNotIncluded = EncodeHelper.BCDToInt(buffer) / (double)100;
                /// TotalAmountOfVatTaxNotIncluded
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                double TotalAmountOfVatTaxNotIncluded = EncodeHelper.BCDToInt(buffer) / (double)100;
                /// SubtotalDiscountAmount
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                yapDigiRealTimeTotalReceiptBufferFile.SubtotalDiscountAmount = EncodeHelper.BCDToInt(buffer) / (double)100;
                /// SubtotalDiscountPercentage
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                yapDigiRealTimeTotalReceiptBufferFile.SubtotalDiscountPercentage = EncodeHelper.BCDToInt(buffer) / (double)100;
                /// SubtotalItemDiscountAmount
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                yapDigiRealTimeTotalReceiptBufferFile.SubtotalItemDiscountAmount = EncodeHelper.BCDToInt(buffer) / (double)100;
                /// SubtotalItemDiscountRemainer
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                yapDigiRealTimeTotalReceiptBufferFile.SubtotalItemDiscountRemainer = EncodeHelper.BCDToInt(buffer) / (double)100;
                /// TotalAmountOfRebate
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                yapDigiRealTimeTotalReceiptBufferFile.TotalAmountOfRebate = EncodeHelper.BCDToInt(buffer) / (double)100;
                /// TotalCashReceived
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                yapDigiRealTimeTotalReceiptBufferFile.TotalCashReceived = EncodeHelper.BCDToInt(buffer) / (double)100;
                /// TotalCountOfCashPayment
                buffer = new byte[2];
                // Counts are 2-byte BCD integers with no scaling. Each of them follows its
                // matching 4-byte value, so cash, cheques, voucher and credit each take 6 bytes.
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                yapDigiRealTimeTotalReceiptBufferFile.TotalCountOfCashPayment = EncodeHelper.BCDToInt(buffer);
                /// TotalValueOfCheques				
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                yapDigiRealTimeTotalReceiptBufferFile.TotalValueOfCheques = EncodeHelper.BCDToInt(buffer) / (double)100;
                /// TotalCountOfCheques				
                buffer = new byte[2];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                yapDigiRealTimeTotalReceiptBufferFile.TotalCountOfCheques = EncodeHelper.BCDToInt(buffer);
                /// TotalValueOfVoucher				
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                yapDigiRealTimeTotalReceiptBufferFile.TotalValueOfVoucher = EncodeHelper.BCDToInt(buffer) / (double)100;
                /// TotalCountOfVoucher				
                buffer = new byte[2];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                yapDigiRealTimeTotalReceiptBufferFile.TotalCountOfVoucher = EncodeHelper.BCDToInt(buffer);
                /// Float Customer Number				
                buffer = new byte[2];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                // Bytes 126 and 127 are decoded with HexLittleEndianToInt rather than BCD, unlike
                // the neighbouring fields, so this value's bytes are read in a different number
                // format.
                yapDigiRealTimeTotalReceiptBufferFile.FloatCustomerNumber = EncodeHelper.HexLittleEndianToInt(buffer);
                /// Float Customer Table				
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                yapDigiRealTimeTotalReceiptBufferFile.FloatCustomerTable = EncodeHelper.BCDToInt(buffer);
                /// TotalValueOfCredit
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                yapDigiRealTimeTotalReceiptBufferFile.TotalValueOfCredit = EncodeHelper.BCDToInt(buffer) / (double)100;
                /// TotalCountOfCredit				
                buffer = new byte[2];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                yapDigiRealTimeTotalReceiptBufferFile.TotalCountOfCredit = EncodeHelper.BCDToInt(buffer);
                /// Total Real Time
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                // The date occupies bytes 138 to 141 and is kept as the digit string produced by
                // BCDToString.
                string dt = EncodeHelper.BCDToString(buffer);
                try
                {
                    // This parse only validates the string. Its result is discarded, and dt itself
                    // is kept for the combined parse below.
                    DateTime.ParseExact(dt, "yyyyMMdd", CultureInfo.InvariantCulture);
                }
                catch
                {
                    // An invalid date is replaced with DateTime.MinValue's date in yyyyMMdd form.
                    // A valid time can then still parse onto it, giving MinValue's date plus that
                    // time rather than plain MinValue.
                    dt = DateTime.MinValue.ToString("yyyyMMdd");
                }
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                // Bytes 142 to 145 are decoded and only characters 4 to 7 are kept as HHmm; for a
                // decoded string of 00001230 this yields 1230, meaning 12:30. If the string has
                // fewer than eight characters, Substring throws outside the inner try, so the
                // whole record ends up marked corrupted.
                string tm = EncodeHelper.BCDToString(buffer).Substring(4, 4);
                try
                {
                    // Date and time are joined into one 12-character string; for example, a valid
                    // date followed by 1230 parses to that day at 12:30.
                    yapDigiRealTimeTotalReceiptBufferFile.TotalRealTime = DateTime.ParseExact(dt + tm, "yyyyMMddHHmm", CultureInfo.InvariantCulture);
                }
                catch
                {
                    // Any time that fails to parse, such as 2575, discards the date as well and
                    // leaves TotalRealTime at DateTime.MinValue.
                    yapDigiRealTimeTotalReceiptBufferFile.TotalRealTime = DateTime.MinValue;
                }
                // Total Real Time Clerk			
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                // Clerk at bytes 146 to 149, RCT index at 150 to 151 and scale number at 152 to
                // 155, all stored as unscaled integers.
                yapDigiRealTimeTotalReceiptBufferFile.TotalRealTimeClerk = EncodeHelper.BCDToInt(buffer);
                // Total Real Time RCT Index
                buffer = new byte[2];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                yapDigiRealTimeTotalReceiptBufferFile.TotalRealTimeRCTIndex = EncodeHelper.BCDToInt(buffer);
                // Total Real Time Scale Number
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                yapDigiRealTimeTotalReceiptBufferFile.TotalRealTimeScaleNumber = EncodeHelper.BCDToInt(buffer);
                // Total Tender Amount
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                // Tender, change, discount and net amounts sit at bytes 156 to 171, each as 4-byte
                // BCD divided by 100.
                yapDigiRealTimeTotalReceiptBufferFile.TotalTenderAmount = EncodeHelper.BCDToInt(buffer) / (double)100;
                // Total Change Amount
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                yapDigiRealTimeTotalReceiptBufferFile.TotalChangeAmount = EncodeHelper.BCDToInt(buffer) / (double)100;
                // Total Discount Amount
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                yapDigiRealTimeTotalReceiptBufferFile.TotalDiscountAmount = EncodeHelper.BCDToInt(buffer) / (double)100;
                // Total Net Amount
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                yapDigiRealTimeTotalReceiptBufferFile.TotalNetAmount = EncodeHelper.BCDToInt(buffer) / (double)100;
                // Total Number Of Customer
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                // The customer count at bytes 172 to 175 is a plain integer, not scaled.
                yapDigiRealTimeTotalReceiptBufferFile.TotalNumberOfCustomer = EncodeHelper.BCDToInt(buffer);
                // Total Barcode
                buffer = new byte[8];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                buffer[4] = bytes[n++];
                buffer[5] = bytes[n++];
                buffer[6] = bytes[n++];
                buffer[7] = bytes[n++];
                // The barcode spans 8 bytes at 176 to 183 and is kept as a digit string rather
                // than converted to a number.
                yapDigiRealTimeTotalReceiptBufferFile.TotalBarcode = EncodeHelper.BCDToString(buffer);
                // Total EFT Change
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                // EFT change at bytes 184 to 187 is an amount divided by 100; the 2-byte count
                // after it at 188 to 189 is not scaled.
                yapDigiRealTimeTotalReceiptBufferFile.TotalEFTChange = EncodeHelper.BCDToInt(buffer) / (double)100;
                // Total EFT Change Number
                buffer = new byte[2];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                yapDigiRealTimeTotalReceiptBufferFile.TotalEFTChangeNumber = EncodeHelper.BCDToInt(buffer);
                // Total Payment Number
                yapDigiRealTimeTotalReceiptBufferFile.TotalPaymentNumber = (int)bytes[n++];
                // Reserved
                n++;
                // Exactly 16 payment slots are read every time, whatever TotalPaymentNumber says.
                // The list therefore gains all 16 entries on success, including any unused slots.
                // Each slot is 2 + 4 + 4 + 4 = 14 bytes, so the block covers bytes 192 to 415.
                for (int i = 0; i < 16; i++)
                {
                    YapDigiPayment yapDigiPayment = new YapDigiPayment();
                    // The slot position is stored 1-based: the first slot read gets 1 and the last
                    // gets 16.
                    yapDigiPayment.PaymentRecordIndex = (i + 1);
                    // Payment Number
                    buffer = new byte[2];
                    // Slot i starts at byte 192 + 14 * i; for example, slot index 2 begins at 220,
                    // with its payment number at 220 to 221 and its quantity at 222 to 225.
                    buffer[0] = bytes[n++];
                    buffer[1] = bytes[n++];
                    yapDigiPayment.PaymentNumber = EncodeHelper.BCDToInt(buffer);
                    // Payment Quantity
                    buffer = new byte[4];
                    buffer[0] = bytes[n++];
                    buffer[1] = bytes[n++];
                    buffer[2] = bytes[n++];
                    buffer[3] = bytes[n++];
                    yapDigiPayment.PaymentQuantity = EncodeHelper.BCDToInt(buffer);
                    // Payment Amount Local
                    buffer = new byte[4];
                    buffer[0] = bytes[n++];
                    buffer[1] = bytes[n++];
                    buffer[2] = bytes[n++];
                    buffer[3] = bytes[n++];
                    // The local and euro amounts are each divided by 100, while the payment number
                    // and quantity stay unscaled integers.
                    yapDigiPayment.PaymentAmountLocal = EncodeHelper.BCDToInt(buffer) / (double)100;
                    // Payment Amount Euro
                    buffer = new byte[4];
                    buffer[0] = bytes[n++];
                    buffer[1] = bytes[n++];
                    buffer[2] = bytes[n++];
                    buffer[3] = bytes[n++];
                    yapDigiPayment.PaymentAmountEuro = EncodeHelper.BCDToInt(buffer) / (double)100;
                    // Add Payment
                    yapDigiRealTimeTotalReceiptBufferFile.Payments.Add(yapDigiPayment);
                }
                // Credit Record Number
                buffer = new byte[4];
                buffer[0] = bytes[n++];
                buffer[1] = bytes[n++];
                buffer[2] = bytes[n++];
                buffer[3] = bytes[n++];
                // Bytes 416 to 419 end the record, for a total of 420 bytes consumed. Any bytes
                // after that are never read.
                yapDigiRealTimeTotalReceiptBufferFile.CreditRecordNumber = EncodeHelper.BCDToInt(buffer);
            }
            catch (Exception ex)
            {
                // Every exception type lands here, including reading past the end of a short array
                // or a null array. Fields and payment slots decoded before the failure keep their
                // values.
                yapDigiRealTimeTotalReceiptBufferFile.IsCorrupted = true;
                // The cursor is incremented before the element access throws, so n is one past the
                // byte that failed. A 100-byte array fails on index 100 and reports "i: 101".
                yapDigiRealTimeTotalReceiptBufferFile.CorruptedInfo = "i: " + n + " - " + ex.ToString();
            }

            // The result is returned on both paths. Callers must check IsCorrupted to tell a
            // complete decode from a partial one.
            return yapDigiRealTimeTotalReceiptBufferFile;
        }

        #endregion
    }
}
