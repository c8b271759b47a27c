using System;

namespace QuaraNor.Payment
{
    /// <summary>
    /// Delegate definition for the End-of-transaction event notification.
    /// </summary>
    /// <param name="trx_status">End-of-transaction status.</param>
    /// <param name="trx_details">Details of transaction which is released with the event notification.</param>
    /// <param name="dcc_dialog">End-of-transaction status info.</param>
    public delegate void FnTrxEnd(TRX_STATUS trx_status, PAYAPP_TRXEND? trx_details, DccDialog dcc_dialog);

    /// <summary>
    /// Payment functions exposed by BrateVel. 
    /// </summary>
    public interface IAppPayment
    {
        /// <summary>
        /// Event reporting end-of-transaction processing status.
        /// </summary>
        event FnTrxEnd TrxEndEvent;

        /// <summary>
        /// Function checks connectivity with this application. 
        /// It should return something only if this application is running. 
        /// </summary>
        /// <returns>String "OK".</returns>
        string ConnectionTest();

        /// <summary>
        /// Sell operation parameters.
        /// </summary>
        /// <param name="amount">Transaction total amount.</param>
        /// <param name="cb_amount">Cash back amount.</param>
        /// <param name="payment_title">Vendor data (displayed at the terminal).</param>
        /// <param name="flags">Transaction flags.</param>
        void Sell(int amount, int? cb_amount, string payment_title, APPTRX_FLAGS flags = APPTRX_FLAGS.DEAFULT);

        /// <summary>
        /// Refund operation parameters.
        /// </summary>
        /// <param name="amount">Transaction total amount.</param>
        /// <param name="flags">Transaction flags.</param>
        void Refund(int amount, APPTRX_FLAGS flags = APPTRX_FLAGS.DEAFULT);

        /// <summary>
        /// Cancel previously completed EFTPOS transaction. Reversal is allowed on the same day
        /// of which the transaction operation was performed. In other case please do Refund.
        /// Both functions are used in case of abnormal termination of third party application.
        ///  Reversal <b>should only be used when the transaction was not completed at the other party’s end.</b><br />
        /// The failure of a transaction to reach the other party’s end is defined as any reception condition other than
        /// a 0110 response message in any communications environment.
        /// </summary>
        /// <param name="amount">Transaction amount</param>
        /// <param name="STAN">Original transaction System Trace Audit Number</param>
        /// <param name="flags">Transaction flags.</param>
        void Reversal(int amount, int STAN, APPTRX_FLAGS flags = APPTRX_FLAGS.DEAFULT);

        /// <summary>
        /// Issue EOD report request without the confirmation of the end-of-transaction event notification.
        /// </summary>
        void EodReportRequest();

        /// <summary>
        /// Issue EOD report request without the confirmation of the end-of-transaction event notification.
        /// </summary>
        /// <param name="flags">Transaction flags.</param>
        void EodReportRequest(APPTRX_FLAGS flags);

        /// <summary>
        /// Issue EOD acknowledgement request without the confirmation of the end-of-transaction event notification.
        /// </summary>
        void EodRequest();

        /// <summary>
        /// Issue EOD acknowledgement request without the confirmation of the end-of-transaction event notification.
        /// </summary>
        /// <param name="flags">Transaction flags.</param>
        void EodRequest(APPTRX_FLAGS flags);

        /// <summary>
        /// POS transactions log report request.
        /// </summary>
        /// <param name="eod_report">Return also EOD transactions.</param>
        /// <param name="records_count">Transactions log size.</param>
        void PosReportRequest(Boolean eod_report, ref UInt32 records_count);

        /// <summary>
        /// POS transactions log report request.
        /// </summary>
        /// <param name="eod_report">Return also EOD transactions.</param>
        /// <param name="records_count">Transactions log size.</param>
        /// <param name="flags">Transaction flags.</param>
        void PosReportRequest(Boolean eod_report, ref UInt32 records_count, APPTRX_FLAGS flags);
    }
}
