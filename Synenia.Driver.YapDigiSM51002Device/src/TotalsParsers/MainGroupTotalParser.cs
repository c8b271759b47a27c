/*
 * Parses one fixed-layout main-group totals record into a YapDigiMainGroupTotalFile. Bytes 0–3
 * hold the group code and bytes 4–7 are passed over. Offsets 8–79 hold 18 four-byte values, nine
 * daily ones and then nine term ones in the same order. Offsets 80–82 hold a date, so a full
 * record is 83 bytes. Counts and weights go through BCDToInt and money values through BCDToDouble.
 * Any failure outside the date parse marks the result as corrupted and keeps the values already
 * set.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using PluJobBases;
using Synenia.Driver.YapDigiSMTCPDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using System.Runtime.CompilerServices;

namespace TotalsParsers
{
    /// <summary>
    /// Reads its fields in strict sequence through one offset, so changing one read shifts all
    /// later ones.
    /// </summary>
    internal sealed class MainGroupTotalParser : AbstractFileParser
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MainGroupTotalParser(YapDigiAbstractDevice device) : base(device)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override YapDigiAbstractFile ProcessJob(byte[] inByData)
        {
            // Running offset reported by the catch. Each inByData[i++] bumps it before the bounds
            // check.
            int i = 0;
            YapDigiMainGroupTotalFile retVal = new YapDigiMainGroupTotalFile();
            try
            {
                //Main group code
                byte[] x1 = new byte[4];
                // Offsets 0–3: the main group code, sent as one group to BCDToInt.
                x1[0] = inByData[i++];
                x1[1] = inByData[i++];
                x1[2] = inByData[i++];
                x1[3] = inByData[i++];
                retVal.MainGroupCode = BCDToInt(x1);
                //Reserved area:
                int nr1 = (inByData[i++] << 8) + inByData[i++];
                //Reserved area:
                i++;
                // Together with the line above, skips offsets 6–7 without reading them. The value
                // built from offsets 4–5 is read high byte first, so 0x01, 0x02 gives 258.
                i++;
                //Daily total number of customers
                byte[] x2 = new byte[4];
                // Daily block, offsets 8–43: customers, quantity, actual price, planned price,
                // weight, discount, refund count, refund amount, profit.
                x2[0] = inByData[i++];
                x2[1] = inByData[i++];
                x2[2] = inByData[i++];
                x2[3] = inByData[i++];
                retVal.DailyTotalCustomer = BCDToInt(x2);
                //Daily total quantity
                byte[] x3 = new byte[4];
                x3[0] = inByData[i++];
                x3[1] = inByData[i++];
                x3[2] = inByData[i++];
                x3[3] = inByData[i++];
                retVal.DailyTotalPcs = BCDToInt(x3);
                //Daily Total actual price
                byte[] x4 = new byte[4];
                x4[0] = inByData[i++];
                x4[1] = inByData[i++];
                x4[2] = inByData[i++];
                x4[3] = inByData[i++];
                // Prices, discounts, refunds and profit use BCDToDouble. Customers, quantity,
                // weight and refund counts use BCDToInt.
                retVal.DailyTotalActualPrice = BCDToDouble(x4);
                //Daily total scheduled price
                byte[] x5 = new byte[4];
                x5[0] = inByData[i++];
                x5[1] = inByData[i++];
                x5[2] = inByData[i++];
                x5[3] = inByData[i++];
                retVal.DailyTotalPlannedPrice = BCDToDouble(x5);
                //Daily total weight
                byte[] x6 = new byte[4];
                x6[0] = inByData[i++];
                x6[1] = inByData[i++];
                x6[2] = inByData[i++];
                x6[3] = inByData[i++];
                retVal.DailyTotalWeight = BCDToInt(x6);
                //Daily Total Discount
                byte[] x7 = new byte[4];
                x7[0] = inByData[i++];
                x7[1] = inByData[i++];
                x7[2] = inByData[i++];
                x7[3] = inByData[i++];
                retVal.DailyTotalDiscountPrice = BCDToDouble(x7);
                //Daily total number of refunds:
                byte[] x8 = new byte[4];
                x8[0] = inByData[i++];
                x8[1] = inByData[i++];
                x8[2] = inByData[i++];
                x8[3] = inByData[i++];
                retVal.DailyTotalNumberOfRefund = BCDToInt(x8);
                //Daily Total Refund Amount
                byte[] x9 = new byte[4];
                x9[0] = inByData[i++];
                x9[1] = inByData[i++];
                x9[2] = inByData[i++];
                x9[3] = inByData[i++];
                retVal.DailyTotalRefundPrice = BCDToDouble(x9);
                //Daily total profit:
                byte[] x10 = new byte[4];
                x10[0] = inByData[i++];
                x10[1] = inByData[i++];
                x10[2] = inByData[i++];
                x10[3] = inByData[i++];
                retVal.DailyTotalProfit = BCDToDouble(x10);
                //Periodic total number of customers:
                byte[] x11 = new byte[4];
                // Term block, offsets 44–79. It repeats the daily order exactly, so both blocks
                // must change together.
                x11[0] = inByData[i++];
                x11[1] = inByData[i++];
                x11[2] = inByData[i++];
                x11[3] = inByData[i++];
                retVal.TermTotalCustomer = BCDToInt(x11);
                //Periodic total quantity
                byte[] x12 = new byte[4];
                x12[0] = inByData[i++];
                x12[1] = inByData[i++];
                x12[2] = inByData[i++];
                x12[3] = inByData[i++];
                retVal.TermTotalPcs = BCDToInt(x12);
                //Periodic total amount of money attached
                byte[] x13 = new byte[4];
                x13[0] = inByData[i++];
                x13[1] = inByData[i++];
                x13[2] = inByData[i++];
                x13[3] = inByData[i++];
                retVal.TermTotalActualPrice = BCDToDouble(x13);
                //Periodic total amount specified
                byte[] x14 = new byte[4];
                x14[0] = inByData[i++];
                x14[1] = inByData[i++];
                x14[2] = inByData[i++];
                x14[3] = inByData[i++];
                retVal.TermTotalPlannedPrice = BCDToDouble(x14);
                //Periodic total weight
                byte[] x15 = new byte[4];
                x15[0] = inByData[i++];
                x15[1] = inByData[i++];
                x15[2] = inByData[i++];
                x15[3] = inByData[i++];
                retVal.TermTotalWeight = BCDToInt(x15);
                //Periodic total amount of discount:
                byte[] x16 = new byte[4];
                x16[0] = inByData[i++];
                x16[1] = inByData[i++];
                x16[2] = inByData[i++];
                x16[3] = inByData[i++];
                retVal.TermTotalDiscountPrice = BCDToDouble(x16);
                //Periodic total number of refunds:
                byte[] x17 = new byte[4];
                x17[0] = inByData[i++];
                x17[1] = inByData[i++];
                x17[2] = inByData[i++];
                x17[3] = inByData[i++];
                retVal.TermTotalNumberOfRefund = BCDToInt(x17);
                //Periodic total refund amount:
                byte[] x18 = new byte[4];
                x18[0] = inByData[i++];
                x18[1] = inByData[i++];
                x18[2] = inByData[i++];
                x18[3] = inByData[i++];
                retVal.TermTotalRefundPrice = BCDToDouble(x18);
                //Periodic total profit:
                byte[] x19 = new byte[4];
                x19[0] = inByData[i++];
                x19[1] = inByData[i++];
                x19[2] = inByData[i++];
                x19[3] = inByData[i++];
                retVal.TermTotalProfit = BCDToDouble(x19);
                //Recent issue date:
                byte[] x20 = new byte[3];
                // Offsets 80–82: three bytes turned into a string by BCDToString and read below as
                // day, month and two-digit year.
                x20[0] = inByData[i++];
                x20[1] = inByData[i++];
                x20[2] = inByData[i++];
                string dateStr = BCDToString(x20);
                try 
                {
                    // ParseExact needs exactly six digits in ddMMyy order. The invariant culture's
                    // calendar expands the two-digit year. A bad date is swallowed:
                    // LastActualizationDate keeps its prior value and the record is not marked
                    // corrupted.
                    retVal.LastActualizationDate = DateTime.ParseExact(dateStr, "ddMMyy", System.Globalization.CultureInfo.InvariantCulture);
                }
                catch 
                {
                }

            }
            catch (Exception ex)
            {
                // For a 50-byte input, x12 reads offsets 48 and 49. The read of index 50 then
                // throws after i has become 51, so CorruptedInfo starts "i: 51".
                retVal.IsCorrupted = true;
                retVal.CorruptedInfo = "i: " + i + " - " + ex.ToString();
            }
            return retVal;
        }
    }
}
