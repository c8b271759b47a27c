/*
 * Turns one fixed-layout receipt-total record from the scale into a
 * YapDigiRTTotalReceiptBufferFile. ProcessJob walks the byte array with a single running offset
 * and reads each field in a set order and size. Each field is decoded with one of the base class
 * helpers BCDToInt, BCDToString, BytesToString or HexLittleEndianToInt, or taken as a single raw
 * byte. Sixteen payment blocks and ten tax blocks are read into the file's Payments and Taxes
 * lists at fixed positions. Any exception during the walk, such as running past the end of short
 * data, is caught and recorded on the file, which is returned partly filled instead of being
 * thrown.
 */
namespace YapDigiReceiptParsing
{
    using System;
    using System.Globalization;
    using Synenia.Driver.YapDigiDevice;
    using Synenia.Driver.YapDigiFiles;
    using Synenia.Driver.YapDigiFiles.CustomDataTypes;

    /// <summary>
    /// Decode job for this one record kind; the device passed to the constructor goes straight to
    /// the base class, and ProcessJob holds all the parsing logic.
    /// </summary>
    internal sealed class TotalReceiptBufferProcessor : DecodeJobs.YapDigiSM5500AbstractDecodeJob
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TotalReceiptBufferProcessor(Synenia.Driver.YapDigiDevice.YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Reads exactly 699 bytes from the start of data, in a fixed order. Bytes past index 698
        /// are ignored, and shorter data ends in the catch. Every field's position is the sum of
        /// the sizes read before it, so inserting, removing or resizing one read shifts every later
        /// field. A file object is always returned, never null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override YapDigiAbstractFile ProcessJob(byte[] data)
        {
            YapDigiRTTotalReceiptBufferFile file = new YapDigiRTTotalReceiptBufferFile();
            // The only cursor into data: each data[offset++] reads one byte and moves on, and the
            // value it holds at a failure is reported in CorruptedInfo.
            int offset = 0;
            try
            {
                int y;

                // Bytes 0 to 3 hold the record index as BCD.
                byte[] buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.RecordIndex = this.BCDToInt(buffer);

                // Bytes 4 and 5 are combined with the first byte as the high byte, so 0x01 then
                // 0x02 gives 258.
                y = (data[offset++] << 8) + data[offset++];

                file.TotalNominalTransaction = data[offset++];
                file.ReceiptBufferStatus1 = data[offset++];

                buffer = new byte[] { data[offset++], data[offset++] };
                int reservedCount = this.HexLittleEndianToInt(buffer);
                file.TotalActualTransaction = data[offset++];
                file.TotalRefundTransaction = data[offset++];

                byte reservedFlag = data[offset++];
                string text = string.Empty;
                // Bytes 13 to 29 form a 17-byte clerk name. new char[1] holds a single '\0', so
                // TrimEnd strips trailing NUL padding, and "ABC" followed by 14 NULs becomes
                // "ABC".
                buffer = new byte[17];
                for (int index = 0; index < buffer.Length; index++)
                {
                    buffer[index] = data[offset++];
                }
                text = this.BytesToString(buffer);
                file.TotalClerkName = text.TrimEnd(new char[1]);

                // Byte 30 is stepped over without being read, so StatusB comes from byte 31.
                offset++;
                file.StatusB = data[offset++];

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.TotalWeight = this.HexLittleEndianToInt(buffer);

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.TotalQuantity = this.HexLittleEndianToInt(buffer);

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                // Money fields are stored in hundredths, so a helper result of 12345 becomes
                // 123.45. The cast to double before dividing keeps the fraction, where integer
                // division would give 123.
                file.SubtotalGrossAmount = ((double)this.HexLittleEndianToInt(buffer)) / 100;
                
                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                double reservedAmount1 = ((double)this.HexLittleEndianToInt(buffer)) / 100;
                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.SubtotalNetAmount = ((double)this.HexLittleEndianToInt(buffer)) / 100;
                
                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                double reservedAmount2 = ((double)this.HexLittleEndianToInt(buffer)) / 100;
                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                double reservedAmount3 = ((double)this.HexLittleEndianToInt(buffer)) / 100;
                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                double reservedAmount4 = ((double)this.HexLittleEndianToInt(buffer)) / 100;

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.TotalAmountOfAddOnTax = ((double)this.HexLittleEndianToInt(buffer)) / 100;

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.TotalAmountOfVatTax = ((double)this.HexLittleEndianToInt(buffer)) / 100;

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                double reservedAmount5 = ((double)this.HexLittleEndianToInt(buffer)) / 100;
                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                double reservedAmount6 = ((double)this.HexLittleEndianToInt(buffer)) / 100;

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.SubtotalDiscountAmount = ((double)this.HexLittleEndianToInt(buffer)) / 100;

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.SubtotalDiscountPercentage = ((double)this.HexLittleEndianToInt(buffer)) / 100;

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.SubtotalItemDiscountAmount = ((double)this.HexLittleEndianToInt(buffer)) / 100;

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.SubtotalItemDiscountRemainer = ((double)this.HexLittleEndianToInt(buffer)) / 100;

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.TotalAmountOfRebate = ((double)this.HexLittleEndianToInt(buffer)) / 100;

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.TotalCashReceived = ((double)this.HexLittleEndianToInt(buffer)) / 100;

                // In the tender totals, counts are 2-byte fields and values are 4-byte fields, so
                // the read sizes alternate from here on.
                buffer = new byte[] { data[offset++], data[offset++] };
                file.TotalCountOfCashPayment = this.HexLittleEndianToInt(buffer);

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.TotalValueOfCheques = ((double)this.HexLittleEndianToInt(buffer)) / 100;

                buffer = new byte[] { data[offset++], data[offset++] };
                file.TotalCountOfCheques = this.HexLittleEndianToInt(buffer);

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.TotalValueOfVoucher = ((double)this.HexLittleEndianToInt(buffer)) / 100;

                buffer = new byte[] { data[offset++], data[offset++] };
                file.TotalCountOfVoucher = this.HexLittleEndianToInt(buffer);

                buffer = new byte[] { data[offset++], data[offset++] };
                file.FloatCustomerNumber = this.HexLittleEndianToInt(buffer);

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.FloatCustomerTable = this.HexLittleEndianToInt(buffer);

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.TotalValueOfCredit = ((double)this.HexLittleEndianToInt(buffer)) / 100;

                buffer = new byte[] { data[offset++], data[offset++] };
                file.TotalCountOfCredit = this.HexLittleEndianToInt(buffer);

                // Bytes 130 to 133 hold the date as BCD digits. ParseExact only checks that they
                // form a valid yyyyMMdd date, and its result is discarded. An invalid date is
                // replaced by DateTime.MinValue written as "00010101", so the combined parse below
                // still gets eight date characters.
                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                string dateText = base.BCDToString(buffer);
                DateTime minDate;
                try
                {
                    System.DateTime.ParseExact(dateText, "yyyyMMdd", CultureInfo.InvariantCulture);
                }
                catch
                {
                    minDate = DateTime.MinValue;
                    dateText = minDate.ToString("yyyyMMdd");
                }
                
                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                // Only characters 4 to 7 of the BCD string are used as HHmm; if the helper gave
                // "00001430", the time part is "1430". This Substring sits outside the inner try,
                // so a string shorter than eight characters throws to the outer catch and marks
                // the whole file corrupted.
                string timeText = base.BCDToString(buffer).Substring(4, 4);

                try
                {
                    // Date and time are parsed together. With a replaced date and time "1430", the
                    // result is 0001-01-01 14:30, not MinValue. A bad time such as "2575" drops to
                    // MinValue.
                    file.TotalRealTime = System.DateTime.ParseExact(dateText + timeText, "yyyyMMddHHmm", CultureInfo.InvariantCulture);
                }
                catch
                {
                    file.TotalRealTime = DateTime.MinValue;
                }

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.TotalRealTimeClerk = this.HexLittleEndianToInt(buffer);

                buffer = new byte[] { data[offset++], data[offset++] };
                file.TotalRealTimeRCTIndex = this.HexLittleEndianToInt(buffer);

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.TotalRealTimeScaleNumber = this.HexLittleEndianToInt(buffer);

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.TotalTenderAmount = ((double)this.HexLittleEndianToInt(buffer)) / 100;

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.TotalChangeAmount = ((double)this.HexLittleEndianToInt(buffer)) / 100;
                
                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.TotalDiscountAmount = ((double)this.HexLittleEndianToInt(buffer)) / 100;

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.TotalNetAmount = ((double)this.HexLittleEndianToInt(buffer)) / 100;
                
                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.TotalNumberOfCustomer = this.HexLittleEndianToInt(buffer);

                // An 8-byte BCD field kept as a digit string, not converted to a number.
                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++], data[offset++], data[offset++], data[offset++], data[offset++] };
                file.TotalBarcode = base.BCDToString(buffer);

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.TotalEFTChange = ((double)this.HexLittleEndianToInt(buffer)) / 100;

                buffer = new byte[] { data[offset++], data[offset++] };
                file.TotalEFTChangeNumber = this.HexLittleEndianToInt(buffer);

                // Byte 182 is read as a count, but it does not limit the payment loop below.
                file.TotalPaymentNumber = data[offset++];

                // All 16 payment blocks are read whatever they contain. Each block is 18 bytes
                // (2+4+4+4+2+2), so block j starts at byte 183 + 18 × j, and the loop ends at byte
                // 471.
                for (int j = 0; j < 16; j++)
                {
                    YapDigiPayment payment = new YapDigiPayment();
                    // Record indexes are 1-based: the first block gets 1 and the last gets 16.
                    payment.PaymentRecordIndex = j + 1;

                    buffer = new byte[] { data[offset++], data[offset++] };
                    payment.PaymentNumber = this.HexLittleEndianToInt(buffer);

                    buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                    payment.PaymentQuantity = this.HexLittleEndianToInt(buffer);

                    buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                    payment.PaymentAmountLocal = ((double)this.HexLittleEndianToInt(buffer)) / 100;

                    buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                    payment.PaymentAmountEuro = ((double)this.HexLittleEndianToInt(buffer)) / 100;

                    buffer = new byte[] { data[offset++], data[offset++] };
                    payment.PaymentStatus = this.HexLittleEndianToInt(buffer);

                    buffer = new byte[] { data[offset++], data[offset++] };
                    payment.PaymentPoints = this.HexLittleEndianToInt(buffer);

                    file.Payments.Add(payment);
                }

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.CreditRecordNumber = this.HexLittleEndianToInt(buffer);

                // Ten tax blocks of 13 bytes (1+4+4+4) follow from byte 475, so tax k starts at
                // 475 + 13 × k. TaxRecordIndex runs from 1 to 10.
                for (int k = 0; k < 10; k++)
                {
                    YapDigiTax tax = new YapDigiTax();
                    tax.TaxRecordIndex = k + 1;

                    // The tax type is a single raw byte, not decoded by a helper.
                    tax.TaxType = data[offset++];

                    buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                    tax.NumberOfTaxableItem = this.HexLittleEndianToInt(buffer);

                    buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                    tax.AmountOfTax = ((double)this.HexLittleEndianToInt(buffer)) / 100;

                    buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                    tax.ValueBeforeTax = ((double)this.HexLittleEndianToInt(buffer)) / 100;

                    file.Taxes.Add(tax);
                }

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.TotalBonusPoint = this.HexLittleEndianToInt(buffer);

                // Byte 609 is stepped over, so the customer code is read from bytes 610 to 613.
                offset++;

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.CustomerCode = this.HexLittleEndianToInt(buffer);

                file.CustomerStatus = data[offset++];

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.CustomerCoupon1 = this.HexLittleEndianToInt(buffer);

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.CustomerCoupon2 = this.HexLittleEndianToInt(buffer);

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.CustomerAddedPoints = this.HexLittleEndianToInt(buffer);

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.CustomerSubtractedPoints = this.HexLittleEndianToInt(buffer);

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.CustomerPoints = this.HexLittleEndianToInt(buffer);

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.CustomerMultiplierPointsPLU = this.HexLittleEndianToInt(buffer);

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                // Unlike the other customer multiplier field, this one is scaled by 100 like an
                // amount.
                file.CustomerMultiplierPointsTotalPrice = ((double)this.HexLittleEndianToInt(buffer)) / 100;

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.CustomerDiscount = ((double)this.HexLittleEndianToInt(buffer)) / 100;

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.PointsOnTotal = this.HexLittleEndianToInt(buffer);

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                // The delivery date is checked and, when invalid, replaced in the same way as the
                // total date above. UsedPoints lies between this date and its time, so the time is
                // read four bytes later than in the earlier pair.
                string deliveryDateText = base.BCDToString(buffer);
                try
                {
                    DateTime.ParseExact(deliveryDateText, "yyyyMMdd", CultureInfo.InvariantCulture);
                }
                catch
                {
                    minDate = DateTime.MinValue;
                    deliveryDateText = minDate.ToString("yyyyMMdd");
                }

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.UsedPoints = this.HexLittleEndianToInt(buffer);
                
                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                // Same HHmm slice as the total time; a BCD string shorter than eight characters
                // throws to the outer catch here too.
                string deliveryTimeText = base.BCDToString(buffer).Substring(4, 4);
                try
                {
                    file.DeliveryDateTime = System.DateTime.ParseExact(deliveryDateText + deliveryTimeText, "yyyyMMddHHmm", CultureInfo.InvariantCulture);
                }
                catch
                {
                    file.DeliveryDateTime = DateTime.MinValue;
                }

                text = string.Empty;
                // Bytes 663 to 678 hold a 16-byte order reference, with trailing NUL padding
                // trimmed as for the clerk name.
                buffer = new byte[16];
                for (int index = 0; index < buffer.Length; index++)
                {
                    buffer[index] = data[offset++];
                }
                text = this.BytesToString(buffer);
                file.OrderReferenceNumber = text.TrimEnd(new char[1]);

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                // The order number, the coupon count and the message link type are decoded as BCD,
                // unlike most counts in this record, which go through HexLittleEndianToInt.
                file.OrderNumber = this.BCDToInt(buffer);

                file.NumberOfSaveForOrder = data[offset++];

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.NumberOfCouponPrinted = this.BCDToInt(buffer);

                file.OrderType = data[offset++];

                // Byte 689 is stepped over before the message link fields.
                offset++;


                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.MessageLinkType = this.BCDToInt(buffer);

                buffer = new byte[] { data[offset++], data[offset++], data[offset++], data[offset++] };
                file.MessageLinkRecordNumber = this.HexLittleEndianToInt(buffer);

                // Byte 698 is the last byte read, making 699 bytes in all.
                file.CustomerTotalStatus = data[offset++];
            }
            catch (Exception ex)
            {
                // Every exception in the walk lands here, whether an index past the end, null data
                // or a failure inside a helper. Fields set before the failure keep their values.
                // offset has already moved when an out-of-range read throws: with 10 bytes of
                // data, the read of data[10] leaves offset at 11, so the message starts "i: 11".
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + offset + " - " + ex.ToString();
            }
            return file;
        }
    }
}
