/*
 * Decodes one received clerk-total record into a YapDigiClerkTotalFile by walking a single running
 * offset through the byte array and converting fixed-width fields in a fixed order, mostly through
 * EncodeHelper's BCD conversions. The layout covers 160 bytes, offsets 0 to 159, and any bytes
 * after that are ignored. Each field's position depends only on the widths of the fields read
 * before it. If any exception occurs, decoding stops, the record is flagged as corrupted with the
 * offset reached, and the partly filled object is still returned, so callers must check
 * IsCorrupted.
 */
using System;
using System.Globalization;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

using Synenia.Driver;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs {
    /// <summary>
    /// 担当者集計処理のクラス
    /// </summary>
    internal sealed class YapDigiSMTCPDecodeClerkTotalTcpJob : YapDigiSMTCPAbstractDecodeJob {
        /// <summary>
        /// メインデバイスを設定するコンストラクタ
        /// </summary>
        /// <param name="device">メインデバイス</param>
        public YapDigiSMTCPDecodeClerkTotalTcpJob(YapDigiAbstractDevice device)
            : base(device) {
        }
        /// <summary>
        /// データの解析処理
        /// </summary>
        /// <param name="bytes">受信データ</param>
        /// <returns>解析データ</returns>
        #region PublicMethod - ProcessJob()に対するメソッド
        public override YapDigiAbstractFile ProcessJob(byte[] bytes) {
            // Shared cursor for every read below; each bytes[index++] moves it one byte, so
            // inserting, removing or resizing any read shifts every field after it.
            int index = 0;
            YapDigiClerkTotalFile data = new YapDigiClerkTotalFile();
            try {
                byte[] tmpData;

                // Offsets 0-3 hold the clerk number as 4 BCD bytes.
                tmpData = new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] };
                data.ClerkNumber = EncodeHelper.BCDToInt(tmpData);

                // Offsets 4 and 5 are read only to move the cursor past them, but a missing byte
                // still throws here and marks the record corrupted.
                _ = bytes[index++];
                _ = bytes[index++];

                // Offsets 6-10 hold the start date and time as 5 BCD bytes, converted to a digit
                // string for the exact-format parse below.
                tmpData = new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++], bytes[index++] };
                string dateTime = EncodeHelper.BCDToString(tmpData);
                // The inner try keeps a bad or unparsable date from aborting the whole record;
                // only this field falls back.
                try {
                  data.StartDate = DateTime.ParseExact(dateTime, "yyyyMMddHHmm", CultureInfo.InvariantCulture);
                } catch {
                  // DateTime.MinValue marks a start date that could not be parsed, and decoding
                  // continues with offset 11.
                  data.StartDate = DateTime.MinValue;
                }

                // Offsets 11-14 are converted but the result is not stored; the call only advances
                // the cursor to offset 15.
                tmpData = new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] };
                EncodeHelper.BCDToString(tmpData);

                // Offset 15 is a single raw byte, not BCD, so this counter holds the plain byte
                // value, from 0 to 255.
                data.CashDrawerOpensWOSalesCounter = bytes[index++];

                // From offset 16, the 4-byte BCD fields follow one after another. Customers are at
                // 16-19 and items at 20-23, and the sale amounts from 24 onward are read as
                // doubles.
                tmpData = new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] };
                data.NumberOfCustomers = EncodeHelper.BCDToInt(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] };
                data.NumberOfItem = EncodeHelper.BCDToInt(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] };
                data.ActualSale = EncodeHelper.BCDToDouble(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] };
                data.PlannedSale = EncodeHelper.BCDToDouble(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] };
                data.NominalSale = EncodeHelper.BCDToDouble(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] };
                data.DiscountPrice = EncodeHelper.BCDToDouble(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] };
                // Weight at offsets 40-43 is decoded as an integer, unlike the neighbouring amount
                // fields, which are decoded as doubles.
                data.Weight = EncodeHelper.BCDToInt(tmpData);

                // Counts that follow amounts use only 2 BCD bytes, here at offsets 44-45, so the
                // stride between fields alternates between 4 and 2 bytes from this point.
                tmpData = new byte[] { bytes[index++], bytes[index++] };
                data.RefundItemCount = EncodeHelper.BCDToInt(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] };
                data.RefundPrice = EncodeHelper.BCDToDouble(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++] };
                data.AllPickoutRefundItemCount = EncodeHelper.BCDToInt(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] };
                data.AllPickoutRefundPrice = EncodeHelper.BCDToDouble(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++] };
                data.AllRCTCorrectItemCount = EncodeHelper.BCDToInt(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++] };
                data.AllRCTCorrectRCTCount = EncodeHelper.BCDToInt(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] };
                data.AllRCTCorrectPrice = EncodeHelper.BCDToDouble(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] };
                // The sale value block starts at offset 64. Cash totals follow at 76-89, and
                // credit totals follow at 90-103.
                data.ValueOfSale = EncodeHelper.BCDToDouble(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] };
                data.ValueOfSaleGSTInc = EncodeHelper.BCDToDouble(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] };
                data.ValueOfSaleGSTFree = EncodeHelper.BCDToDouble(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] };
                data.ValueOfCash = EncodeHelper.BCDToDouble(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++] };
                data.CountOfCash = EncodeHelper.BCDToInt(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] };
                data.ValueOfCashGSTInc = EncodeHelper.BCDToDouble(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] };
                data.ValueOfCashGSTFree = EncodeHelper.BCDToDouble(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] };
                data.ValueOfCredit = EncodeHelper.BCDToDouble(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++] };
                data.CountOfCredit = EncodeHelper.BCDToInt(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] };
                data.ValueOfCreditGSTInc = EncodeHelper.BCDToDouble(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] };
                data.ValueOfCreditGSTFree = EncodeHelper.BCDToDouble(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] };
                // The GST totals occupy offsets 104-115, and the cancellation value and count
                // follow at 116-121.
                data.ValueOfGST = EncodeHelper.BCDToDouble(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] };
                data.ValueOfGSTCashSale = EncodeHelper.BCDToDouble(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] };
                data.ValueOfGSTCreditSale = EncodeHelper.BCDToDouble(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] };
                data.ValueOfCancellation = EncodeHelper.BCDToDouble(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++] };
                data.CountOfCancellation = EncodeHelper.BCDToInt(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] };
                data.ValueOfRounding = EncodeHelper.BCDToDouble(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] };
                // The refund, cash-in, cash-out and EFT cash pairs run from offset 126 to 155.
                // Each pair is a 4-byte value followed by a 2-byte count.
                data.ValueOfRefundCash = EncodeHelper.BCDToDouble(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++] };
                data.CountOfRefundCash = EncodeHelper.BCDToInt(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] };
                data.ValueOfRefundCredit = EncodeHelper.BCDToDouble(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++] };
                data.CountOfRefundCredit = EncodeHelper.BCDToInt(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] };
                data.ValueOfCashIn = EncodeHelper.BCDToDouble(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++] };
                data.CountOfCashIn = EncodeHelper.BCDToInt(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] };
                data.ValueOfCashOut = EncodeHelper.BCDToDouble(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++] };
                data.CountOfCashOut = EncodeHelper.BCDToInt(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] };
                data.ValueOfEFTCash = EncodeHelper.BCDToDouble(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++] };
                data.CountOfEFTCash = EncodeHelper.BCDToInt(tmpData);

                tmpData = new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] };
                // The last field sits at offsets 156-159, so a complete record needs at least 160
                // bytes.
                data.GSTVoucher = EncodeHelper.BCDToDouble(tmpData);
            }
            catch (Exception exception) {
                // Every field assigned before the failure keeps its decoded value, and the later
                // fields are not assigned.
                data.IsCorrupted = true;
                // The index++ runs before the array access fails, so the reported index is one
                // past the missing offset. For example, a 50-byte input fails reading offset 50
                // and reports "i: 51".
                data.CorruptedInfo = "i: " + index + " - " + exception.ToString();
            }

            // The object is returned in both the success and the failure case, never null.
            return data;
        }
        #endregion // PublicMethod - ProcessJob()に対するメソッド
    }
}
