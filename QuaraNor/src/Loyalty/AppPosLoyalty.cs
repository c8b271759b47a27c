/*
 * Plain data holders for loyalty results: a prize entry, a transaction-end record and a card-data
 * record. Each has a ToString that lays its fields out as one labelled line per field. The types
 * only carry values, and nothing in them checks or converts what is stored. The transaction-end
 * record can carry a coupon result, which its ToString nests under its own lines.
 */
using System;
using System.Text;


namespace QuaraNor.Loyalty
{
    #region Struktury
    public struct PRIZE_ITEM
    {
        public int id;
        public string symbol;
        public string description;
        public int points;
        public bool coupon_issue;

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            // A verbatim format string puts each field on its own line, and coupon_issue is shown
            // as YES or NO rather than True or False.
            sb.AppendFormat(@"id             {0}
symbol         {1}
description    {2}
points         {3}
coupon         {4}
", id, symbol, description, points, coupon_issue ? "YES" : "NO");
            return sb.ToString();
        }
    }

    public struct LOYAPP_TRXEND
    {
        public TRXTYPE trx_type;
        public int? amount;             //kwota transakcji
        public int STAN;
        public int operator_code;
        public string tid;
        public DateTime trx_datetime;
        public int? points_before_trx;
        public int? points_before_trx_2;
        public int points_qty;

        public int? points_prize;
        public string second_track;     //część drugiej ścieżki
        public Coupons.CPNAPP_TRXEND? voucher;      //kupon
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("trx_type            {0}\n", trx_type);
            // Nullable fields without a value, such as amount or points_prize, are formatted by
            // AppendFormat as empty text, so a missing value shows as a blank after its label. The
            // voucher itself is only reported here as ISSUED or NONE.
            sb.AppendFormat(@"amount              {0}
STAN                {1}
operator_code       {2}
tid                 {3}
trx_datetime        {4}
points_before_trx   {5}
points_before_trx_2 {6}
points_qty          {7}
points_prize        {8}
second_track        {9}
voucher             {10}
", amount, STAN, operator_code, tid, trx_datetime, points_before_trx, points_before_trx_2, points_qty, points_prize, second_track, voucher.HasValue?"ISSUED":"NONE");
            // When a voucher is present, its own ToString output is split on newlines and each
            // piece is appended with a leading tab, so it appears indented under the voucher
            // label.
            if (voucher.HasValue)
            {
                foreach (string line in voucher.ToString().Split('\n'))
                    sb.AppendLine("\t"+line);
            }
            return sb.ToString();
        }
    }

    public struct LOYAPP_CARDDATA
    {
        public int STAN;
        public int operator_code;
        public string tid;
        public DateTime trx_datetime;
        public int points_qty;
        public DateTime expiration_date;
        public int client_group;
        public string second_track;     //część drugiej ścieżki

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(@"STAN               {0}
operator_code      {1}
tid                {2}
trx_datetime       {3}
points_qty         {4}
expiration_date    {5}
client_group       {6}
second_track       {7}
",
                STAN, operator_code, tid, trx_datetime, points_qty, expiration_date, client_group, second_track);
            return sb.ToString();
        }
    }

    #endregion
}
