/*
 * Carries one e-voucher result to TrxEndEvent. amount, expired_date and the voucher strings are
 * null when no voucher came back, and ConfirmTransaction leaves trx_status unset.
 */
using System;

namespace QuaraNor.EVoucher
{
    public struct EVAPP_TRXEND
    {
        public TRX_STATUS trx_status;
        public string coupon_sn;
        public string coupon_name;
        public PAYMENT_METHOD pay_method;
        public int? amount;
        public int operator_code;
        public string tid;
        public DateTime trx_datetime;
        public int STAN;
        public string charge_code;
        public string exhibitor_name;
        public string footer_text;
        public DateTime? expired_date;
    }
}
