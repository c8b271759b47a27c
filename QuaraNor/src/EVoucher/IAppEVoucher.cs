using System;

namespace QuaraNor.EVoucher {
    /// <summary>
    /// trx_details is null for every status except the per-voucher results of ConfirmTransaction.
    /// </summary>
    public delegate void FnTrxEnd(TRX_STATUS trx_status, EVAPP_TRXEND? trx_details);
        
    /// <summary>
    /// Contract for e-voucher sales. An issue must be followed by either ConfirmTransaction or
    /// CancelTransaction.
    /// </summary>
    public interface IAppEVoucher {
        event FnTrxEnd TrxEndEvent;

        /// <summary>
        /// Test połączenia z SelreLin
        /// </summary>
        /// <exception cref="WsBridgeException"></exception>
        /// <returns>Identyfikator terminala</returns>
        string ConnectionTest();

        /// <exception cref="WsBridgeException">
        /// 2 - Operacja niedopuszczalna w tym stanie
        /// </exception>
        /// <param name="barcode">Kod kreskowy obrazu</param>
        /// <param name="allowed_payment_type">Dostępne metody płatności</param>
        void IssueVoucher(string barcode, PAYMENT_METHOD allowed_payment_type, APPTRX_FLAGS flags = APPTRX_FLAGS.DEAFULT);

        /// <exception cref="WsBridgeException"></exception>
        void ConfirmTransaction();

        void CancelTransaction();

        REPORT_TYPE_ITEM[] GetReportList();
        string[] GetReport(int report_id, DateTime? date_from, DateTime? date_to);
    }
}
