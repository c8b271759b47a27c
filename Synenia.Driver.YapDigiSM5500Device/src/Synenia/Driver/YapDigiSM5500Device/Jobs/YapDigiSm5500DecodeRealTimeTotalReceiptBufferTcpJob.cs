/*
 * Decodes one fixed-layout binary record into a YapDigiRTTotalReceiptBufferFile by walking the
 * byte array with a single cursor and reading each field at the next position in a set order.
 * Integers come from EncodeHelper as either BCD or hex conversions, money values are stored as
 * integer hundredths and divided by 100, and text fields are decoded with the base job's
 * CharacterEncoding. Two split date and time pairs are joined into DateTime values, and sixteen
 * payment slots and ten tax slots are read as repeated sub-records. A well-formed record fills
 * offsets 0 through 698, so it needs at least 699 bytes; extra trailing bytes are ignored. Any
 * exception during decoding marks the result as corrupted and returns whatever was filled in so
 * far.
 */
using System;
using System.Globalization;
using Renci.SshNet;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiSM5500Device;

namespace Synenia.Driver.YapDigiSM5500Device.Jobs
{
    /// <summary>
    /// Holds no state of its own; everything it needs beyond the input bytes, such as
    /// CharacterEncoding, comes from YapDigiSM5500AbstractDecodeJob.
    /// </summary>
    internal sealed class YapDigiSm5500DecodeRealTimeTotalReceiptBufferTcpJob : YapDigiSM5500AbstractDecodeJob
    {
        /// <summary>
        /// Hands the device straight to the base job; the constructor does no work of its own.
        /// </summary>
        public YapDigiSm5500DecodeRealTimeTotalReceiptBufferTcpJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Always returns a file object and does not let decoding errors escape, so callers must
        /// check IsCorrupted rather than rely on an exception to detect a short or malformed
        /// buffer.
        /// </summary>
        public override YapDigiAbstractFile ProcessJob(Byte[] bytes)
        {
            // Created outside the try block so that the catch handler has an object to mark and
            // the method has something to return even when the first read fails.
            YapDigiRTTotalReceiptBufferFile file = new YapDigiRTTotalReceiptBufferFile();

            // Sole read cursor for the whole record. Every field read advances it by its width, so
            // changing the width of any one field shifts every later offset.
            int i = 0;

            // One handler covers every read below, so a failure anywhere keeps the fields already
            // assigned and leaves the rest at their defaults.
            try
            {
                byte[] buffer;

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                // Bytes 0 to 3 are converted as BCD rather than as a hex integer, unlike most of
                // the numeric fields that follow.
                file.RecordIndex = EncodeHelper.BCDToInt(buffer);

                Byte x = bytes[i++];
                Byte y = bytes[i++];

                // Single-byte counts and statuses are widened to int without any scaling.
                file.TotalNominalTransaction = (int)bytes[i++];
                file.ReceiptBufferStatus1 = (int)bytes[i++];

                buffer = new Byte[2];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                int z = EncodeHelper.HexLittleEndianToInt(buffer);

                file.TotalActualTransaction = (int)bytes[i++];
                file.TotalRefundTransaction = (int)bytes[i++];
                x = bytes[i++];

                string name = string.Empty;
                // Fixed 17-byte text field at offsets 13 to 29. All 17 bytes are consumed even
                // when the text is shorter.
                buffer = new byte[17];
                for (int j = 0; j < 17; j++)
                {
                    buffer[j] = bytes[i++];
                }

                // Converted with the encoding the base job exposes, so the same bytes can yield
                // different text if that encoding changes.
                name = EncodeHelper.BytesToString(buffer, CharacterEncoding);
                // Strips only trailing NUL padding. A NUL in the middle of the field stays in the
                // string.
                file.TotalClerkName = name.TrimEnd('\0');

                // Offset 30 is consumed without being stored, which places StatusB at offset 31
                // and TotalWeight at offset 32.
                i++;
                file.StatusB = (int)bytes[i++];

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                // Weight and quantity are read as plain integers and are not divided by 100,
                // unlike the amount fields starting at offset 40.
                file.TotalWeight = EncodeHelper.HexLittleEndianToInt(buffer);

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                file.TotalQuantity = EncodeHelper.HexLittleEndianToInt(buffer);

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                // Amount fields hold integer hundredths, so a raw value of 1234 becomes 12.34. The
                // division is done in double, so the fraction is kept.
                file.SubtotalGrossAmount = EncodeHelper.HexLittleEndianToInt(buffer) / 100d;

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                double subtotalGrossRemainder = EncodeHelper.HexLittleEndianToInt(buffer) / 100d;

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                file.SubtotalNetAmount = EncodeHelper.HexLittleEndianToInt(buffer) / 100d;

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                double subtotalNetRemainder = EncodeHelper.HexLittleEndianToInt(buffer) / 100d;

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                double subtotalDepositAmount = EncodeHelper.HexLittleEndianToInt(buffer) / 100d;

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                double subtotalDepositRemainder = EncodeHelper.HexLittleEndianToInt(buffer) / 100d;

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                file.TotalAmountOfAddOnTax = EncodeHelper.HexLittleEndianToInt(buffer) / 100d;

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                file.TotalAmountOfVatTax = EncodeHelper.HexLittleEndianToInt(buffer) / 100d;

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                double totalAmountOfTax2 = EncodeHelper.HexLittleEndianToInt(buffer) / 100d;

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                double totalAmountOfTax3 = EncodeHelper.HexLittleEndianToInt(buffer) / 100d;

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                file.SubtotalDiscountAmount = EncodeHelper.HexLittleEndianToInt(buffer) / 100d;

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                // This percentage uses the same hundredths scaling as the amounts, so a raw 1050
                // is stored as 10.50.
                file.SubtotalDiscountPercentage = EncodeHelper.HexLittleEndianToInt(buffer) / 100d;

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                file.SubtotalItemDiscountAmount = EncodeHelper.HexLittleEndianToInt(buffer) / 100d;

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                file.SubtotalItemDiscountRemainer = EncodeHelper.HexLittleEndianToInt(buffer) / 100d;

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                file.TotalAmountOfRebate = EncodeHelper.HexLittleEndianToInt(buffer) / 100d;

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                file.TotalCashReceived = EncodeHelper.HexLittleEndianToInt(buffer) / 100d;

                buffer = new byte[2];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                // Payment counts use two-byte fields, while the matching values use four bytes.
                // Mixing up these widths would misalign every field after this one.
                file.TotalCountOfCashPayment = EncodeHelper.HexLittleEndianToInt(buffer);

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                file.TotalValueOfCheques = EncodeHelper.HexLittleEndianToInt(buffer) / 100d;

                buffer = new byte[2];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                file.TotalCountOfCheques = EncodeHelper.HexLittleEndianToInt(buffer);

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                file.TotalValueOfVoucher = EncodeHelper.HexLittleEndianToInt(buffer) / 100d;

                buffer = new byte[2];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                file.TotalCountOfVoucher = EncodeHelper.HexLittleEndianToInt(buffer);

                buffer = new byte[2];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                // The float customer number and the float customer table are read with different
                // widths, two bytes and four bytes.
                file.FloatCustomerNumber = EncodeHelper.HexLittleEndianToInt(buffer);

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                file.FloatCustomerTable = EncodeHelper.HexLittleEndianToInt(buffer);

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                file.TotalValueOfCredit = EncodeHelper.HexLittleEndianToInt(buffer) / 100d;

                buffer = new byte[2];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                file.TotalCountOfCredit = EncodeHelper.HexLittleEndianToInt(buffer);


                // Offsets 130 to 133 hold the date half of TotalRealTime, which is converted to a
                // digit string below.
                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];

                string uncle = EncodeHelper.BCDToString(buffer);

                DateTime date1;
                // When the date string does not parse as yyyyMMdd, the fallback replaces it with
                // DateTime.MinValue formatted as "00010101". The time can then still be joined to
                // that date in the next step.
                try
                {
                    date1 = DateTime.ParseExact(uncle, "yyyyMMdd", CultureInfo.InvariantCulture);
                }
                catch
                {
                    date1 = DateTime.MinValue;
                    uncle = date1.ToString("yyyyMMdd");
                }

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];

                // Keeps the four characters starting at index 4 as the HHmm part. This call sits
                // outside the inner try blocks, so a decoded string shorter than eight characters
                // makes Substring throw, and the outer catch then marks the whole file as
                // corrupted.
                string aunt = EncodeHelper.BCDToString(buffer).Substring(4, 4);

                try
                {
                    // Date and time are joined into one 12-character string. With an invalid date
                    // and a time of "1230", the result is 0001-01-01 12:30 rather than exactly
                    // DateTime.MinValue.
                    file.TotalRealTime = DateTime.ParseExact(uncle + aunt, "yyyyMMddHHmm", CultureInfo.InvariantCulture);
                }
                catch
                {
                    // Reached when the joined string is not a valid yyyyMMddHHmm value, for
                    // example when the time part holds minutes above 59.
                    file.TotalRealTime = DateTime.MinValue;
                }

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                file.TotalRealTimeClerk = EncodeHelper.HexLittleEndianToInt(buffer);

                buffer = new byte[2];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                // The receipt index here is two bytes wide, while the clerk and scale numbers on
                // either side of it are four bytes wide.
                file.TotalRealTimeRCTIndex = EncodeHelper.HexLittleEndianToInt(buffer);

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                file.TotalRealTimeScaleNumber = EncodeHelper.HexLittleEndianToInt(buffer);

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                file.TotalTenderAmount = EncodeHelper.HexLittleEndianToInt(buffer) / 100d;

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                file.TotalChangeAmount = EncodeHelper.HexLittleEndianToInt(buffer) / 100d;

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                file.TotalDiscountAmount = EncodeHelper.HexLittleEndianToInt(buffer) / 100d;

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                file.TotalNetAmount = EncodeHelper.HexLittleEndianToInt(buffer) / 100d;

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                // The customer count is an unscaled integer and ends at offset 167. The barcode
                // follows at offset 168.
                file.TotalNumberOfCustomer = EncodeHelper.HexLittleEndianToInt(buffer);

                buffer = new byte[8];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                buffer[4] = bytes[i++];
                buffer[5] = bytes[i++];
                buffer[6] = bytes[i++];
                buffer[7] = bytes[i++];
                // Eight bytes at offsets 168 to 175 are kept as a BCD digit string rather than a
                // number, so any leading zeros in the barcode are preserved.
                file.TotalBarcode = EncodeHelper.BCDToString(buffer);

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                file.TotalEFTChange = EncodeHelper.HexLittleEndianToInt(buffer) / 100d;

                buffer = new byte[2];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                file.TotalEFTChangeNumber = EncodeHelper.HexLittleEndianToInt(buffer);

                // The payment count is read from a single byte at offset 182. It does not limit
                // the loop below, which reads all slots whatever the count says.
                file.TotalPaymentNumber = (int)bytes[i++];

                // Sixteen fixed 18-byte payment slots (2+4+4+4+2+2) fill offsets 183 to 470, and
                // every slot is added to Payments, including empty ones.
                for (int j = 0; j < 16; j++)
                {
                    YapDigiPayment payment = new YapDigiPayment();
                    // Record indexes are one-based, so the slots are numbered 1 to 16 in the order
                    // they appear in the buffer.
                    payment.PaymentRecordIndex = j + 1;

                    buffer = new byte[2];
                    buffer[0] = bytes[i++];
                    buffer[1] = bytes[i++];
                    payment.PaymentNumber = EncodeHelper.HexLittleEndianToInt(buffer);

                    buffer = new byte[4];
                    buffer[0] = bytes[i++];
                    buffer[1] = bytes[i++];
                    buffer[2] = bytes[i++];
                    buffer[3] = bytes[i++];
                    payment.PaymentQuantity = EncodeHelper.HexLittleEndianToInt(buffer);

                    buffer = new byte[4];
                    buffer[0] = bytes[i++];
                    buffer[1] = bytes[i++];
                    buffer[2] = bytes[i++];
                    buffer[3] = bytes[i++];
                    payment.PaymentAmountLocal = EncodeHelper.HexLittleEndianToInt(buffer) / 100d;

                    buffer = new byte[4];
                    buffer[0] = bytes[i++];
                    buffer[1] = bytes[i++];
                    buffer[2] = bytes[i++];
                    buffer[3] = bytes[i++];
                    // The local and euro amounts are separate four-byte fields, and both use the
                    // same hundredths scaling.
                    payment.PaymentAmountEuro = EncodeHelper.HexLittleEndianToInt(buffer) / 100d;

                    buffer = new byte[2];
                    buffer[0] = bytes[i++];
                    buffer[1] = bytes[i++];
                    payment.PaymentStatus = EncodeHelper.HexLittleEndianToInt(buffer);

                    buffer = new byte[2];
                    buffer[0] = bytes[i++];
                    buffer[1] = bytes[i++];
                    payment.PaymentPoints = EncodeHelper.HexLittleEndianToInt(buffer);

                    // Each payment is added only after all of its fields are read. A failure
                    // part-way through a slot drops that slot but keeps the earlier ones.
                    file.Payments.Add(payment);
                }

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                // The credit record number at offsets 471 to 474 sits between the payment block
                // and the tax block.
                file.CreditRecordNumber = EncodeHelper.HexLittleEndianToInt(buffer);

                // Ten fixed 13-byte tax slots (1+4+4+4) fill offsets 475 to 604, and each slot is
                // added to Taxes whatever its type byte holds.
                for (int j = 0; j < 10; j++)
                {
                    YapDigiTax tax = new YapDigiTax();
                    // Tax indexes are one-based, running from 1 to 10.
                    tax.TaxRecordIndex = j + 1;

                    // The tax type is a single byte, so it leads each slot ahead of three
                    // four-byte values.
                    tax.TaxType = (int)bytes[i++];

                    buffer = new byte[4];
                    buffer[0] = bytes[i++];
                    buffer[1] = bytes[i++];
                    buffer[2] = bytes[i++];
                    buffer[3] = bytes[i++];
                    tax.NumberOfTaxableItem = EncodeHelper.HexLittleEndianToInt(buffer);

                    buffer = new byte[4];
                    buffer[0] = bytes[i++];
                    buffer[1] = bytes[i++];
                    buffer[2] = bytes[i++];
                    buffer[3] = bytes[i++];
                    tax.AmountOfTax = EncodeHelper.HexLittleEndianToInt(buffer) / 100d;

                    buffer = new byte[4];
                    buffer[0] = bytes[i++];
                    buffer[1] = bytes[i++];
                    buffer[2] = bytes[i++];
                    buffer[3] = bytes[i++];
                    tax.ValueBeforeTax = EncodeHelper.HexLittleEndianToInt(buffer) / 100d;
                    
                    file.Taxes.Add(tax);
                }

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                // Bonus points are an unscaled integer read from offsets 605 to 608.
                file.TotalBonusPoint = EncodeHelper.HexLittleEndianToInt(buffer);

                // Offset 609 is consumed without being stored, which places CustomerCode at
                // offsets 610 to 613.
                i++;

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                file.CustomerCode = EncodeHelper.HexLittleEndianToInt(buffer);

                // Customer status is one byte at offset 614. It shifts the four-byte customer
                // fields that follow onto odd offsets starting at 615.
                file.CustomerStatus = (int)bytes[i++];

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                file.CustomerCoupon1 = EncodeHelper.HexLittleEndianToInt(buffer);

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                file.CustomerCoupon2 = EncodeHelper.HexLittleEndianToInt(buffer);

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                file.CustomerAddedPoints = EncodeHelper.HexLittleEndianToInt(buffer);

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                file.CustomerSubtractedPoints = EncodeHelper.HexLittleEndianToInt(buffer);

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                file.CustomerPoints = EncodeHelper.HexLittleEndianToInt(buffer);

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                // The PLU multiplier stays an integer, while the total-price multiplier on the
                // next read is divided by 100.
                file.CustomerMultiplierPointsPLU = EncodeHelper.HexLittleEndianToInt(buffer);

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                file.CustomerMultiplierPointsTotalPrice = EncodeHelper.HexLittleEndianToInt(buffer) / 100d;

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                file.CustomerDiscount = EncodeHelper.HexLittleEndianToInt(buffer) / 100d;

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                // Points on total is an unscaled integer that ends at offset 650. The delivery
                // date starts at offset 651.
                file.PointsOnTotal = EncodeHelper.HexLittleEndianToInt(buffer);

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];

                // Reuses the date string variable for the delivery date. Its earlier value for
                // TotalRealTime has already been consumed.
                uncle = EncodeHelper.BCDToString(buffer);

                try
                {
                    // The parse is used only as a check. A valid string is kept as-is for the join
                    // below, and an invalid one is swapped for the "00010101" fallback.
                    DateTime.ParseExact(uncle, "yyyyMMdd", CultureInfo.InvariantCulture);
                }
                catch
                {
                    date1 = DateTime.MinValue;
                    uncle = date1.ToString("yyyyMMdd");
                }

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                // Used points sit between the delivery date and the delivery time, so the two
                // halves of DeliveryDateTime are not adjacent in the buffer.
                file.UsedPoints = EncodeHelper.HexLittleEndianToInt(buffer);

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];

                // The same four-character HHmm extraction used for TotalRealTime. It is likewise
                // outside an inner try, so a short string marks the whole file as corrupted.
                aunt = EncodeHelper.BCDToString(buffer).Substring(4, 4);

                try
                {
                    // Joined exactly like TotalRealTime, so an invalid date with a valid time
                    // still produces a value on 0001-01-01.
                    file.DeliveryDateTime = DateTime.ParseExact(uncle + aunt, "yyyyMMddHHmm", CultureInfo.InvariantCulture);
                }
                catch
                {
                    file.DeliveryDateTime = DateTime.MinValue;
                }

                name = string.Empty;
                // Fixed 16-byte text field at offsets 663 to 678, one byte shorter than the clerk
                // name field, with the same trailing-NUL trimming.
                buffer = new byte[16];
                for (int j = 0; j < 16; j++)
                {
                    buffer[j] = bytes[i++];
                }
                name = EncodeHelper.BytesToString(buffer, CharacterEncoding);
                file.OrderReferenceNumber = name.TrimEnd('\0');

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                // The order number, the coupon count and the message link type are BCD-converted.
                // The message link record number is a hex integer read with HexLittleEndianToInt.
                file.OrderNumber = EncodeHelper.BCDToInt(buffer);

                file.NumberOfSaveForOrder = (int)bytes[i++];

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                file.NumberOfCouponPrinted = EncodeHelper.BCDToInt(buffer);

                file.OrderType = (int)bytes[i++];
                // Offset 689 is consumed without being stored, right after the one-byte order type
                // at offset 688.
                i++;

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                file.MessageLinkType = EncodeHelper.BCDToInt(buffer);

                buffer = new byte[4];
                buffer[0] = bytes[i++];
                buffer[1] = bytes[i++];
                buffer[2] = bytes[i++];
                buffer[3] = bytes[i++];
                file.MessageLinkRecordNumber = EncodeHelper.HexLittleEndianToInt(buffer);

                // Last field, at offset 698. Any bytes past it are ignored.
                file.CustomerTotalStatus = (int)bytes[i++];
            }
            catch (Exception ex)
            {
                // Catches every exception type, including index errors from a short buffer and
                // errors raised inside EncodeHelper or Substring.
                file.IsCorrupted = true;
                // Records the cursor value at the time of the exception together with the full
                // exception text, which shows roughly how far decoding got.
                file.CorruptedInfo = "i: " + i + " - " + ex.ToString();
            }

            // The result may be only partly filled when IsCorrupted is set, because fields read
            // before the failure keep their decoded values.
            return file;
        }
    }
}
