/*
 * Decodes one fixed-layout clerk-total reply packet into a YapDigiClerkTotalFile by reading fields
 * strictly in sequence, with one shared cursor advancing through the byte array. Each field is
 * copied into a small buffer and converted with the base class BCD helpers: four-byte amounts
 * through BCDToDouble, two-byte counts and most four-byte figures through BCDToInt. A packet of at
 * least 160 bytes is consumed up to offset 159, and anything beyond that is ignored. Any exception
 * thrown while reading is caught. The file is still returned, flagged as corrupted and carrying
 * the cursor position.
 */
namespace YapDigi.ClerkTotals
{
    using System;
    using Synenia.Driver.YapDigiDevice;
    using Synenia.Driver.YapDigiFiles;
    using Synenia.Driver.YapDigiSMTCPDevice.Jobs;
    /// <summary>
    /// The decode job for clerk totals. The device passed to the constructor goes only to the base
    /// class, and the only other state is the file built inside each ProcessJob call.
    /// </summary>
    sealed class ClerkTotalDecodeJob : YapDigiSMTCPAbstractDecodeJob
    {
        public ClerkTotalDecodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }
        /// <summary>
        /// 全取メモリ集計ファイルを取得する
        /// </summary>
        /// <param name="dataPacket">電文データ全文</param>
        public override YapDigiAbstractFile ProcessJob(byte[] dataPacket)
        {
            // This is the single read cursor for the whole layout. Every field is read at
            // counter++, so inserting, removing or resizing any read shifts every field after it.
            int counter = 0;
            YapDigiClerkTotalFile file = new YapDigiClerkTotalFile();
            // The try covers every read, so a short packet, a null packet (thrown at counter 0) or
            // a failure inside a BCD helper all end in the catch below instead of reaching the
            // caller.
            try
            {
                int tmp;
                byte[] buffer;
                //係員コード[BCD]
                buffer = new byte[4];
                // Offsets 0 to 3 hold the clerk number as four BCD bytes.
                buffer[0] = dataPacket[counter++];
                buffer[1] = dataPacket[counter++];
                buffer[2] = dataPacket[counter++];
                buffer[3] = dataPacket[counter++];
                file.ClerkNumber = base.BCDToInt(buffer);
                //【仮】中身不明
                tmp = dataPacket[counter++] << 8;
                tmp = tmp + dataPacket[counter++];
                //집계개시
                buffer = new byte[5];
                // Offsets 6 to 10 hold the start timestamp as five BCD bytes, turned into a digit
                // string for ParseExact.
                buffer[0] = dataPacket[counter++];
                buffer[1] = dataPacket[counter++];
                buffer[2] = dataPacket[counter++];
                buffer[3] = dataPacket[counter++];
                buffer[4] = dataPacket[counter++];
                string datestr = base.BCDToString(buffer);
                // A string that does not match yyyyMMddHHmm under the invariant culture is not
                // treated as corruption. The inner catch sets StartDate to DateTime.MinValue, and
                // decoding continues at offset 11.
                try
                {
                    file.StartDate = DateTime.ParseExact(datestr, "yyyyMMddHHmm", System.Globalization.CultureInfo.InvariantCulture);
                }
                catch
                {
                    file.StartDate = DateTime.MinValue;
                }

                //点検時刻
                buffer = new byte[4];
                // Offsets 11 to 14 hold the check time. It is decoded into datadatestr but not
                // assigned to the file. The four reads are what keep the drawer counter at offset
                // 15.
                buffer[0] = dataPacket[counter++];
                buffer[1] = dataPacket[counter++];
                buffer[2] = dataPacket[counter++];
                buffer[3] = dataPacket[counter++];
                string datadatestr = base.BCDToString(buffer);

                //引出なしﾚｼｰﾄ印字回数
                file.CashDrawerOpensWOSalesCounter = dataPacket[counter++];
                //客数
                buffer = new byte[4];
                // Offsets 16 to 19 hold the customer count.
                buffer[0] = dataPacket[counter++];
                buffer[1] = dataPacket[counter++];
                buffer[2] = dataPacket[counter++];
                buffer[3] = dataPacket[counter++];
                file.NumberOfCustomers = base.BCDToInt(buffer);
                //売上点数
                {
                    // The scoped blocks from here on read with a loop over buffer.Length instead
                    // of explicit index lines. The buffer size alone decides how far counter
                    // advances: 4 for amounts and larger counts, 2 for item and receipt counts.
                    buffer = new byte[4];
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.NumberOfItem = base.BCDToInt(buffer);
                }
                //実績
                {
                    // Offsets 24 to 27 hold the actual sales, converted with BCDToDouble. The
                    // planned, nominal and discount amounts that follow take offsets 28 to 39.
                    buffer = new byte[4];
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.ActualSale = base.BCDToDouble(buffer);
                }
                //予定金
                {
                    buffer = new byte[4];
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.PlannedSale = base.BCDToDouble(buffer);
                }
                //定価
                {
                    buffer = new byte[4];
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.NominalSale = base.BCDToDouble(buffer);
                }

                //値引額
                {
                    buffer = new byte[4];
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.DiscountPrice = base.BCDToDouble(buffer);
                }
                //重量
                {
                    // Weight takes offsets 40 to 43 and is read as a four-byte value through
                    // BCDToInt, not BCDToDouble like the neighbouring amounts.
                    buffer = new byte[4];
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.Weight = base.BCDToInt(buffer);
                }
                //全取返品品数
                {
                    // This is the first two-byte field, at offsets 44 and 45. From here the layout
                    // alternates four-byte amounts with two-byte counts, so a wrong buffer size on
                    // any count misaligns every later amount.
                    buffer = new byte[2];
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.RefundItemCount = base.BCDToInt(buffer);
                }
                //全取返品額
                {
                    buffer = new byte[4];
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.RefundPrice = base.BCDToDouble(buffer);
                }
                //ピックアウト・リフンド品数
                {
                    // The pick-out refund count is at offsets 50 and 51, and its amount at offsets
                    // 52 to 55.
                    buffer = new byte[2];
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.AllPickoutRefundItemCount = base.BCDToInt(buffer);

                    //ピックアウト・リフンド額
                    buffer = new byte[4];
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.AllPickoutRefundPrice = base.BCDToDouble(buffer);


                    //RCT訂正品数
                    buffer = new byte[2];
                    // The RCT correction fields take offsets 56 to 63: item count (2 bytes),
                    // receipt count (2 bytes), then amount (4 bytes).
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.AllRCTCorrectItemCount = base.BCDToInt(buffer);

                    //RCT訂正ﾚｼｰﾄ数
                    buffer = new byte[2];
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.AllRCTCorrectRCTCount = base.BCDToInt(buffer);

                    //RCT訂正額
                    buffer = new byte[4];
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.AllRCTCorrectPrice = base.BCDToDouble(buffer);

                    //売上金
                    buffer = new byte[4];
                    // Sales value and its GST-inclusive and GST-free splits take offsets 64 to 75,
                    // in that order.
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.ValueOfSale = base.BCDToDouble(buffer);

                    //売上金額(GST込)
                    buffer = new byte[4];
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.ValueOfSaleGSTInc = base.BCDToDouble(buffer);

                    //売上金額(GSTフリー)
                    buffer = new byte[4];
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.ValueOfSaleGSTFree = base.BCDToDouble(buffer);
                    //現金売上金額
                    buffer = new byte[4];
                    // The cash group is amount (76 to 79), count (80 and 81), then GST-inclusive
                    // (82 to 85) and GST-free (86 to 89).
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.ValueOfCash = base.BCDToDouble(buffer);

                    //現金売上件数
                    buffer = new byte[2];
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.CountOfCash = base.BCDToInt(buffer);

                    //現金売上金額(GST込)
                    buffer = new byte[4];
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.ValueOfCashGSTInc = base.BCDToDouble(buffer);

                    //現金売上金額(GSTフリー)
                    buffer = new byte[4];
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.ValueOfCashGSTFree = base.BCDToDouble(buffer);

                    //掛売上金額
                    buffer = new byte[4];
                    // The credit group mirrors the cash group at offsets 90 to 103: amount,
                    // two-byte count, GST-inclusive, GST-free.
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.ValueOfCredit = base.BCDToDouble(buffer);

                    //掛売上件数
                    buffer = new byte[2];
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.CountOfCredit = base.BCDToInt(buffer);


                    //掛売上金額(GST込)
                    buffer = new byte[4];
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.ValueOfCreditGSTInc = base.BCDToDouble(buffer);
                    //掛売上金額(GSTフリー)
                    buffer = new byte[4];
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.ValueOfCreditGSTFree = base.BCDToDouble(buffer);

                    //GST金
                    buffer = new byte[4];
                    // Three GST amounts follow at offsets 104 to 115: total, cash share and credit
                    // share.
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.ValueOfGST = base.BCDToDouble(buffer);
                    //GST現金売上
                    buffer = new byte[4];
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.ValueOfGSTCashSale = base.BCDToDouble(buffer);
                    //GST掛売上
                    buffer = new byte[4];
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.ValueOfGSTCreditSale = base.BCDToDouble(buffer);
                    //取消金
                    buffer = new byte[4];
                    // The cancellation amount is at offsets 116 to 119, its count at 120 and 121,
                    // and the rounding amount at 122 to 125.
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.ValueOfCancellation = base.BCDToDouble(buffer);
                    //取消件数
                    buffer = new byte[2];
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.CountOfCancellation = base.BCDToInt(buffer);
                    //丸め額
                    buffer = new byte[4];
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.ValueOfRounding = base.BCDToDouble(buffer);

                    //返品現金
                    buffer = new byte[4];
                    // The refund cash and refund credit pairs take offsets 126 to 137, each a
                    // four-byte amount followed by a two-byte count.
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.ValueOfRefundCash = base.BCDToDouble(buffer);
                    //返品現金件数
                    buffer = new byte[2];
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.CountOfRefundCash = base.BCDToInt(buffer);
                    //返品掛売
                    buffer = new byte[4];
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.ValueOfRefundCredit = base.BCDToDouble(buffer);
                    //返品掛売件数
                    buffer = new byte[2];
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.CountOfRefundCredit = base.BCDToInt(buffer);

                    //売上共通現金入金金額
                    buffer = new byte[4];
                    // The cash in and cash out pairs take offsets 138 to 149, with the same
                    // amount-then-count pattern.
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.ValueOfCashIn = base.BCDToDouble(buffer);

                    //売上共通現金入金件数
                    buffer = new byte[2];
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.CountOfCashIn = base.BCDToInt(buffer);

                    //売上共通現金支払金額
                    buffer = new byte[4];
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.ValueOfCashOut = base.BCDToDouble(buffer);

                    //売上共通現金支払件数
                    buffer = new byte[2];
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.CountOfCashOut = base.BCDToInt(buffer);

                    
                    //EFT現金収納
                    buffer = new byte[4];
                    // The EFT cash amount is at offsets 150 to 153 and its count at 154 and 155.
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.ValueOfEFTCash = base.BCDToDouble(buffer);

                    //EFT現金収納件数
                    buffer = new byte[2];
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.CountOfEFTCash = base.BCDToInt(buffer);

                    //GSTﾚｼｰﾄ
                    buffer = new byte[4];
                    // This is the last field, at offsets 156 to 159. A packet shorter than 160
                    // bytes therefore always ends in the corrupted path, at the latest here.
                    for (int i = 0; i < buffer.Length; i++)
                        buffer[i] = dataPacket[counter++];
                    file.GSTVoucher = base.BCDToDouble(buffer);
                }
            }
            catch (Exception e)
            {
                file.IsCorrupted = true;
                // Each operand of dataPacket[counter++] is evaluated before the bounds check, so
                // counter has already moved past the failing index. For example, a 100-byte packet
                // fails reading index 100 and reports "i: 101". A failure inside a BCD helper
                // reports the offset just after that field.
                file.CorruptedInfo = "i: " + counter + " - " + e.ToString();
            }

            // The file is returned in every case, complete or marked corrupted. Callers must
            // inspect IsCorrupted and CorruptedInfo.
            return file;
        }

    }
}
