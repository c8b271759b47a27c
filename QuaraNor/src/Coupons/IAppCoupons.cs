/*
 * Public contract of the coupon client, with its promotion and transaction type enums and the
 * signature of the end-of-transaction callback.
 */
using System;
using QuaraNor.WsRefCoupons;

namespace QuaraNor.Coupons
{
    /// <summary>
    /// These values are cast by value (0 to 3) to the service's EPromotionsType, so their order
    /// matters.
    /// </summary>
    public enum PROMOTION_TYPE
    {
        MANUAL_AMOUNT,
        MANUAL_DISCOUNT,
        MANUAL_FIXED,
        LOYALTY,
    }

    public enum TRXTYPE
    {
        ISSUE = 1,
        PRINT = 2,
        USE = 3,
    }

    /// <summary>
    /// In the coupon client, trx_details is null whenever trx_status is not OK.
    /// </summary>
    public delegate void FnTrxEnd(TRX_STATUS trx_status, CPNAPP_TRXEND? trx_details);

    public interface IAppCoupons
    {
        event FnTrxEnd TrxEndEvent;

        /// <exception cref="WsBridgeException"></exception>
        string ConnectionTest();

        /// <summary>
        /// This call is asynchronous: it returns before the result, which arrives through
        /// TrxEndEvent.
        /// </summary>
        void IssueCoupon(int? amount_coupon, int? amount_sell, int? pattern_id, APPTRX_FLAGS flags = APPTRX_FLAGS.DEAFULT);
        void UseCoupon(string barcode, int? pattern_id);
        void PrintCoupon(int amount_coupon,
            int amount_sell,
            int STAN,
            string barcode,
            int pattern_id,
            DateTime trx_date,
            DateTime expiration_date_from,
            DateTime expiration_date_to);

        void PrintReceiptCopy();
        PROMOTION_ITEM[] GetPromotionsList(PROMOTION_TYPE type);
        REPORT_TYPE_ITEM[] GetReportList();
        string[] GetReport(int report_id, DateTime? date_from, DateTime? date_to);
    }
}
