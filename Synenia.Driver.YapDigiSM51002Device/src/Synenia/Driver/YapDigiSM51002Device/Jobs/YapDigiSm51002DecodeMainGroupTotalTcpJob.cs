/*
 * Turns one binary main group totals record into a YapDigiMainGroupTotalFile by reading
 * fixed-width fields at fixed offsets with a single running index. The record holds a 4-byte BCD
 * group code, four bytes not copied onto the item, a daily block and a term block of nine 4-byte
 * BCD values each, and a 3-byte BCD date, 83 bytes in all. Counts and weights go through BCDToInt,
 * and money amounts and profit go through BCDToDouble. Decoding does not throw out of ProcessJob:
 * a short or null array marks the item corrupted and returns what was decoded up to that point.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiSMTCPDevice;
using Synenia.Driver.YapDigiFiles;
using System;
using System.Globalization;

namespace Synenia.Driver.YapDigiSM51002Device.Jobs
{
    /// <summary>
    /// Decode job for the main group totals record; the device it is built with is passed straight
    /// to the base class.
    /// </summary>
    internal sealed class YapDigiSm51002DecodeMainGroupTotalTcpJob : YapDigiSM51002AbstractDecodeJob
    {
        public YapDigiSm51002DecodeMainGroupTotalTcpJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        /// <summary>
        /// Walks bytes from offset 0 and returns a new item in every case; bytes past offset 82 are
        /// ignored, and a failure midway leaves the fields decoded before it set.
        /// </summary>
        override public YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            // Shared read cursor: each bytes[i++] consumes one byte, so every field's offset
            // depends on how many bytes the steps above it read.
            int i = 0;
            var item = new YapDigiMainGroupTotalFile();
            try
            {
                byte[] bmainGroupCode = new byte[4];
                bmainGroupCode[0] = bytes[i++];
                bmainGroupCode[1] = bytes[i++];
                bmainGroupCode[2] = bytes[i++];
                bmainGroupCode[3] = bytes[i++];
                item.MainGroupCode = EncodeHelper.BCDToInt(bmainGroupCode);

                // Bytes 4 and 5 are read into locals that are not copied onto the item; with the
                // two increments below, the cursor reaches offset 8 for the daily block.
                byte x = bytes[i++];
                byte y = bytes[i++];
                ++i;
                ++i;

                // Daily block: nine 4-byte BCD values at offsets 8 to 43, in the order customers,
                // pieces, actual price, planned price, weight, discount, refund count, refund
                // price, profit.
                byte[] bdailyTotalCustomer = new byte[4];
                bdailyTotalCustomer[0] = bytes[i++];
                bdailyTotalCustomer[1] = bytes[i++];
                bdailyTotalCustomer[2] = bytes[i++];
                bdailyTotalCustomer[3] = bytes[i++];
                item.DailyTotalCustomer = EncodeHelper.BCDToInt(bdailyTotalCustomer);
                
                byte[] bdailyTotalPcs = new byte[4];
                bdailyTotalPcs[0] = bytes[i++];
                bdailyTotalPcs[1] = bytes[i++];
                bdailyTotalPcs[2] = bytes[i++];
                bdailyTotalPcs[3] = bytes[i++];
                item.DailyTotalPcs = EncodeHelper.BCDToInt(bdailyTotalPcs);
                
                // Price-like fields go through BCDToDouble while counts and weight go through
                // BCDToInt; keep the converter matched to the property type when moving fields.
                byte[] bdailyTotalActualPrice = new byte[4];
                bdailyTotalActualPrice[0] = bytes[i++];
                bdailyTotalActualPrice[1] = bytes[i++];
                bdailyTotalActualPrice[2] = bytes[i++];
                bdailyTotalActualPrice[3] = bytes[i++];
                item.DailyTotalActualPrice = EncodeHelper.BCDToDouble(bdailyTotalActualPrice); ;
                
                byte[] bdailyTotalPlannedPrice = new byte[4];
                bdailyTotalPlannedPrice[0] = bytes[i++];
                bdailyTotalPlannedPrice[1] = bytes[i++];
                bdailyTotalPlannedPrice[2] = bytes[i++];
                bdailyTotalPlannedPrice[3] = bytes[i++];
                item.DailyTotalPlannedPrice = EncodeHelper.BCDToDouble(bdailyTotalPlannedPrice); ;
                
                byte[] bDailyTotalWeight = new byte[4];
                bDailyTotalWeight[0] = bytes[i++];
                bDailyTotalWeight[1] = bytes[i++];
                bDailyTotalWeight[2] = bytes[i++];
                bDailyTotalWeight[3] = bytes[i++];
                item.DailyTotalWeight = EncodeHelper.BCDToInt(bDailyTotalWeight);
                

                byte[] bdailyTotalDiscountPrice = new byte[4];
                bdailyTotalDiscountPrice[0] = bytes[i++];
                bdailyTotalDiscountPrice[1] = bytes[i++];
                bdailyTotalDiscountPrice[2] = bytes[i++];
                bdailyTotalDiscountPrice[3] = bytes[i++];
                item.DailyTotalDiscountPrice = EncodeHelper.BCDToDouble(bdailyTotalDiscountPrice); ;

                byte[] bDailyTotalNumberOfRefund = new byte[4];
                bDailyTotalNumberOfRefund[0] = bytes[i++];
                bDailyTotalNumberOfRefund[1] = bytes[i++];
                bDailyTotalNumberOfRefund[2] = bytes[i++];
                bDailyTotalNumberOfRefund[3] = bytes[i++];
                item.DailyTotalNumberOfRefund = EncodeHelper.BCDToInt(bDailyTotalNumberOfRefund);

                byte[] bDailyTotalRefundPrice = new byte[4];
                bDailyTotalRefundPrice[0] = bytes[i++];
                bDailyTotalRefundPrice[1] = bytes[i++];
                bDailyTotalRefundPrice[2] = bytes[i++];
                bDailyTotalRefundPrice[3] = bytes[i++];
                item.DailyTotalRefundPrice = EncodeHelper.BCDToDouble(bDailyTotalRefundPrice); ;

                byte[] bDailyTotalProfit = new byte[4];
                bDailyTotalProfit[0] = bytes[i++];
                bDailyTotalProfit[1] = bytes[i++];
                bDailyTotalProfit[2] = bytes[i++];
                bDailyTotalProfit[3] = bytes[i++];
                item.DailyTotalProfit = EncodeHelper.BCDToDouble(bDailyTotalProfit); ;





                // The term block repeats the daily layout at offsets 44 to 79, so adding or
                // removing a daily field shifts every term field and the date.
                byte[] btermTotalCustomer = new byte[4];
                btermTotalCustomer[0] = bytes[i++];
                btermTotalCustomer[1] = bytes[i++];
                btermTotalCustomer[2] = bytes[i++];
                btermTotalCustomer[3] = bytes[i++];
                item.TermTotalCustomer = EncodeHelper.BCDToInt(btermTotalCustomer);

                byte[] btermTotalPcs = new byte[4];
                btermTotalPcs[0] = bytes[i++];
                btermTotalPcs[1] = bytes[i++];
                btermTotalPcs[2] = bytes[i++];
                btermTotalPcs[3] = bytes[i++];
                item.TermTotalPcs = EncodeHelper.BCDToInt(btermTotalPcs);

                byte[] btermTotalActualPrice = new byte[4];
                btermTotalActualPrice[0] = bytes[i++];
                btermTotalActualPrice[1] = bytes[i++];
                btermTotalActualPrice[2] = bytes[i++];
                btermTotalActualPrice[3] = bytes[i++];
                item.TermTotalActualPrice = EncodeHelper.BCDToDouble(btermTotalActualPrice); ;

                byte[] btermTotalPlannedPrice = new byte[4];
                btermTotalPlannedPrice[0] = bytes[i++];
                btermTotalPlannedPrice[1] = bytes[i++];
                btermTotalPlannedPrice[2] = bytes[i++];
                btermTotalPlannedPrice[3] = bytes[i++];
                item.TermTotalPlannedPrice = EncodeHelper.BCDToDouble(btermTotalPlannedPrice); ;

                byte[] bTermTotalWeight = new byte[4];
                bTermTotalWeight[0] = bytes[i++];
                bTermTotalWeight[1] = bytes[i++];
                bTermTotalWeight[2] = bytes[i++];
                bTermTotalWeight[3] = bytes[i++];
                item.TermTotalWeight = EncodeHelper.BCDToInt(bTermTotalWeight);


                byte[] btermTotalDiscountPrice = new byte[4];
                btermTotalDiscountPrice[0] = bytes[i++];
                btermTotalDiscountPrice[1] = bytes[i++];
                btermTotalDiscountPrice[2] = bytes[i++];
                btermTotalDiscountPrice[3] = bytes[i++];
                item.TermTotalDiscountPrice = EncodeHelper.BCDToDouble(btermTotalDiscountPrice); ;

                byte[] bTermTotalNumberOfRefund = new byte[4];
                bTermTotalNumberOfRefund[0] = bytes[i++];
                bTermTotalNumberOfRefund[1] = bytes[i++];
                bTermTotalNumberOfRefund[2] = bytes[i++];
                bTermTotalNumberOfRefund[3] = bytes[i++];
                item.TermTotalNumberOfRefund = EncodeHelper.BCDToInt(bTermTotalNumberOfRefund);

                byte[] bTermTotalRefundPrice = new byte[4];
                bTermTotalRefundPrice[0] = bytes[i++];
                bTermTotalRefundPrice[1] = bytes[i++];
                bTermTotalRefundPrice[2] = bytes[i++];
                bTermTotalRefundPrice[3] = bytes[i++];
                item.TermTotalRefundPrice = EncodeHelper.BCDToDouble(bTermTotalRefundPrice); ;

                byte[] bTermTotalProfit = new byte[4];
                bTermTotalProfit[0] = bytes[i++];
                bTermTotalProfit[1] = bytes[i++];
                bTermTotalProfit[2] = bytes[i++];
                bTermTotalProfit[3] = bytes[i++];
                item.TermTotalProfit = EncodeHelper.BCDToDouble(bTermTotalProfit); ;

                // The date occupies offsets 80 to 82; the three BCD bytes are expected to give the
                // six digits, day, month and two-digit year, that ParseExact requires.
                byte[] date = new byte[3];
                date[0] = bytes[i++];
                date[1] = bytes[i++];
                date[2] = bytes[i++];
                string dateFormated = EncodeHelper.BCDToString(date);
                try
                {
                    // A date that does not match ddMMyy is swallowed here, so
                    // LastActualizationDate keeps whatever value the new item had and the record
                    // is not flagged corrupted.
                    item.LastActualizationDate = DateTime.ParseExact(dateFormated, "ddMMyy",
                                                                     CultureInfo.InvariantCulture);
                }
                catch
                {

                }

               
            }
            catch (Exception ex)
            {
                // Any read past the end lands here. Because i++ runs before the element access
                // throws, i is one past the failing offset: a 10-byte array fails when reading
                // offset 10, inside the daily customer field, and reports i: 11.
                item.IsCorrupted = true;
                item.CorruptedInfo = "i: " + i.ToString(CultureInfo.InvariantCulture) + " - " + ex.ToString();
            }

            // Returned in both cases; callers must check IsCorrupted to tell a partial decode from
            // a full one.
            return item;
        }

    }
}
