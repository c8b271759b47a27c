/*
 * Value record of one finished coupon transaction, handed to the coupon TrxEndEvent. Its ToString
 * renders it as aligned name and value lines.
 */
using System;
using System.Text;
using QuaraNor.WsRefCoupons;

namespace QuaraNor.Coupons
{
    public struct CPNAPP_TRXEND
    {
        public TRXTYPE trx_type;
        public string barcode;
        public int amount;
        public int operator_code;
        public string tid;
        public DateTime trx_datetime;
        public int pattern_id;
        public DateTime valid_from;
        public DateTime valid_to;
        public string serial_nr;
        public string footer_text;

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // The type line is always written. The other lines depend on trx_type, so PRINT or any
            // other value yields only this line.
            sb.AppendFormat("trx_type       {0}\n", this.trx_type);
            if (this.trx_type == TRXTYPE.ISSUE)
            {
                sb.AppendFormat(
                    "barcode        {0}\n" +
                    "amount         {1}\n" +
                    "operator_code  {2}\n" +
                    "tid            {3}\n" +
                    "trx_datetime   {4}\n" +
                    "pattern_id     {5}\n" +
                    "valid_from     {6}\n" +
                    "valid_to       {7}\n" +
                    "serial_nr      {8}\n" +
                    "footer_text    {9}\n",
                    barcode, amount, operator_code, tid, trx_datetime, pattern_id, valid_from, valid_to,
                    this.serial_nr, this.footer_text);
            }
            else if (this.trx_type == TRXTYPE.USE)
            {
                // USE omits barcode, pattern_id, the validity dates and footer_text; AppWsCoupons
                // sets no barcode, dates or footer for USE.
                sb.AppendFormat(
                    "amount         {0}\n" +
                    "operator_code  {1}\n" +
                    "tid            {2}\n" +
                    "trx_datetime   {3}\n" +
                    "serial_nr      {4}\n",
                    amount, operator_code, tid, trx_datetime, this.serial_nr);
            }
            return sb.ToString();
        }
    }
}
