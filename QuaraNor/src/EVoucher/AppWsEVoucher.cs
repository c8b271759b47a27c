/*
 * E-voucher client for a two-step sale against the e-voucher SOAP service. IssueVoucher starts the
 * sale asynchronously and reports OK_WAIT_FOR_CONFIRM on success. The caller must then call
 * ConfirmTransaction or CancelTransaction, which take the pending id from FinalizeTransaction,
 * settle it on the service and end it locally. Before a confirmed voucher reaches TrxEndEvent, the
 * certificate manager decrypts its charge code. Failures while issuing or confirming cancel the
 * service transaction and end the local one before the error is passed on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaraNor.WsRefEVoucher;

namespace QuaraNor.EVoucher
{
    internal class AppWsEVoucher : BriteRex, IAppEVoucher
    {
        private eVoucherWSSoapClient ws_ref;
        private SIdentity identity;
        /// <summary>
        /// Raised once per confirmed voucher by ConfirmTransaction, and with null details by
        /// IssueVoucher and CancelTransaction.
        /// </summary>
        public event FnTrxEnd TrxEndEvent;

        public AppWsEVoucher(BrateVel bratevel) : base(POS_APPS.EVOPT, bratevel)
        {
            ws_ref = new eVoucherWSSoapClient(GetWsBinding(bratevel.config.app_evoucher_ws_address), 
                                                new System.ServiceModel.EndpointAddress(bratevel.config.app_evoucher_ws_address));
            ws_ref.ClientCredentials.ClientCertificate.Certificate = bratevel.cert_mgr.client_auth_cert;
            
            identity = new SIdentity()
            {
                tid = bratevel.cert_mgr.tid,
                mid = bratevel.cert_mgr.oid,
                login = 0,
            };            
        }

        public string ConnectionTest()
        {
            STrxDetails trx_details;
            Guid trx_uuid;
            // Any open transaction is cleared first. The returned tid comes from the service's
            // trx_details, not from the local identity.
            if(base.BeginTransaction(out trx_uuid) != ETransactionState.CLOSE)
            {
                this.ws_ref.Cancel(this.identity, trx_uuid);
                base.EndTransaction();
            }
            // Sending Guid.Empty means the test is not tied to any transaction id.
            SResponse response = ws_ref.ConnectionTest(identity, Guid.Empty, out trx_details);
            if (response.response_code == EResponseCode.OK)
                return trx_details.tid;
            else
                throw new WsBridgeException((int)response.response_code, response.error_extended_information);
        }
        
        public REPORT_TYPE_ITEM[] GetReportList()
        {
            SReportList[] wsreport;
            SResponse response = ws_ref.GetReportList(this.identity, out wsreport);
            if (response.response_code == EResponseCode.OK)
            {
                var report = new List<REPORT_TYPE_ITEM>();
                if(wsreport != null)
                {
                    foreach(var r in wsreport)
                        report.Add(new REPORT_TYPE_ITEM(){ application = POS_APPS.EVOPT, report_id = r.report_id, report_name = r.report_name });
                }
                return report.ToArray();
            }
            else
                throw new WsBridgeException((int)response.response_code, response.error_extended_information);
        }

        public string[] GetReport(int report_id, DateTime? date_from, DateTime? date_to)
        {
            // The numeric report_id is passed straight to the service, so no report-type cache is
            // needed here.
            this.identity.login = this.bratevel.operator_code ?? -1;
            ArrayOfString report;
            SResponse response = this.ws_ref.GetReport(this.identity, report_id, date_from, date_to, out report);
            if (response.response_code == EResponseCode.OK) {
                return report.ToArray();
            }
            else
                throw new WsBridgeException((int)response.response_code, response.error_extended_information);
        }
        
        public void IssueVoucher(string barcode, PAYMENT_METHOD allowed_payment_type, APPTRX_FLAGS flags = APPTRX_FLAGS.DEAFULT)
        {
            this.identity.login = this.bratevel.operator_code ?? -1;
            Guid trx_uuid = Guid.Empty;
            // Exactly one payment method must be given: CASH (0) or CARD alone. CASH is 0, so
            // CARD|CASH equals CARD.
            if (allowed_payment_type != PAYMENT_METHOD.CASH && allowed_payment_type != PAYMENT_METHOD.CARD)
                throw new Exception("Nieprawidłowa kombinacja argumentu allowed_payment_type");

            // Only a transaction left in FINALIZE state is cancelled and restarted; in any other
            // state the id from the first BeginTransaction is used as returned.
            if (BeginTransaction(out trx_uuid) == ETransactionState.FINALIZE)
            {
                ws_ref.Cancel(identity, trx_uuid);
                EndTransaction();
                BeginTransaction(out trx_uuid);
            }
            
            try
            {
                // CARD maps to service method 1 and CASH to 0; the check above guarantees the
                // value is one of the two.
                ws_ref.BeginIssueVoucher(identity, trx_uuid, barcode, (EPaymentMethod)(allowed_payment_type.HasFlag(PAYMENT_METHOD.CARD) ? 1 : 0), 
                    (IAsyncResult ar) => {
                        SResponse response = null;     
                        try {
                            response = ws_ref.EndIssueVoucher(ar);
                            switch (response.response_code)
                            {
                                case EResponseCode.OK:
                                    // OK only reserves the sale. The transaction stays open, and
                                    // the event tells the caller to confirm or cancel it.
                                    TrxEndEvent(TRX_STATUS.OK_WAIT_FOR_CONFIRM, null);
                                    break;
                                    
                                case EResponseCode.PRODUCT_SALE_LIMIT_EXCEEDED:
                                    TrxEndEvent(TRX_STATUS.PRODUCT_SALE_LIMIT_EXCEEDED, null);
                                    break;

                                case EResponseCode.PRODUCT_OUT_OF_STOCK:
                                    TrxEndEvent(TRX_STATUS.PRODUCT_OUT_OF_STOCK, null);
                                    break;

                                case EResponseCode.MISSING_PRODUCT_CUST_PROVISION:
                                    TrxEndEvent(TRX_STATUS.MISSING_PRODUCT_CUST_PROVISION, null);
                                    break;
                                    
                                // An unknown product barcode is reported to the caller as
                                // CARD_UNSUPPORTED.
                                case EResponseCode.UNKNOWN_PRODUCT_CODE:
                                    TrxEndEvent(TRX_STATUS.CARD_UNSUPPORTED, null);
                                    break;
                                    
                                default:
                                    // Any other code is thrown into the catch below, which rolls
                                    // the transaction back.
                                    throw new WsBridgeException((int)response.response_code, response.error_extended_information);
                            }
                        }
                        catch(Exception e)
                        {
                            // The pending id is finalized, cancelled and ended before the internal
                            // error is reported; a failing cancel is ignored.
                            this.FinalizeTransaction();
                            try { ws_ref.Cancel(identity, trx_uuid); } catch (Exception) { }
                            EndTransaction();
                            this.bratevel.ThrowInternalError(POS_APPS.EVOPT, e);
                        }
                    }, null);
            }
            catch
            {
                // Reached when starting the asynchronous call itself fails. Here a failing Cancel
                // propagates in place of the original exception.
                FinalizeTransaction();
                ws_ref.Cancel(identity, trx_uuid);
                EndTransaction();
                throw;
            }
        }

        public void ConfirmTransaction()
        {
            STrxDetails[] trx_details;
            // This relies on the transaction begun by IssueVoucher, whose id FinalizeTransaction
            // supplies.
            Guid trx_uuid = FinalizeTransaction();
            try
            {
                SResponse response = ws_ref.Confirm(identity, trx_uuid, out trx_details);
                if (response.response_code == EResponseCode.OK)
                {
                    if (TrxEndEvent != null)
                        foreach (STrxDetails td in trx_details)
                        {
                            TRX_STATUS trx_status;
                            switch (td.response_code)
                            {
                                case EResponseCode.OK:
                                    trx_status = TRX_STATUS.OK;
                                    break;

                                case EResponseCode.PRODUCT_SALE_LIMIT_EXCEEDED:
                                    trx_status = TRX_STATUS.PRODUCT_SALE_LIMIT_EXCEEDED;
                                    break;

                                case EResponseCode.PRODUCT_OUT_OF_STOCK:
                                    trx_status = TRX_STATUS.PRODUCT_OUT_OF_STOCK;
                                    break;

                                case EResponseCode.MISSING_PRODUCT_CUST_PROVISION:
                                    trx_status = TRX_STATUS.MISSING_PRODUCT_CUST_PROVISION;
                                    break;

                                default:
                                    // Codes without a matching status become GENERAL_ERROR, and
                                    // here that includes UNKNOWN_PRODUCT_CODE.
                                    trx_status = TRX_STATUS.GENERAL_ERROR;
                                    break;
                            }
                            TrxEndEvent(trx_status, new EVAPP_TRXEND()
                            {
                                amount = td.voucher == null ? (int?)null : td.voucher.denomination,
                                charge_code = td.voucher == null ? null : bratevel.cert_mgr.DecryptEVoucher(td.voucher.charge_code),
                                coupon_name = td.voucher == null ? null : td.voucher.coupon_name,
                                coupon_sn = td.voucher == null ? null : td.voucher.serial_number,
                                exhibitor_name = td.voucher == null ? null : td.voucher.exhibitor_name,
                                operator_code = td.operator_code,
                                pay_method = (td.payment_method == QuaraNor.WsRefEVoucher.EPaymentMethod.PAYMENT_CARD ? QuaraNor.PAYMENT_METHOD.CARD : QuaraNor.PAYMENT_METHOD.CASH),
                                STAN = td.STAN,
                                tid = td.tid,
                                trx_datetime = td.trx_datetime,
                                footer_text = td.voucher == null ? null : td.voucher.charge_instruction,
                                expired_date = td.voucher == null ? (DateTime?)null : td.voucher.validity_date,
                            });
                        }
                    base.EndTransaction();
                }
                else
                {
                    // For a non-OK confirm, the sale is cancelled and ended before the caller is
                    // told GENERAL_ERROR and the error is forwarded.
                    ws_ref.Cancel(identity, trx_uuid);
                    EndTransaction();
                    TrxEndEvent(TRX_STATUS.GENERAL_ERROR, null);
                    bratevel.ThrowInternalError(POS_APPS.EVOPT, new WsBridgeException((int)response.response_code, response.error_extended_information));
                }
            }
            catch
            {
                // Transport or decryption failures roll back the same way and then rethrow to the
                // caller.
                ws_ref.Cancel(identity, trx_uuid);
                base.EndTransaction();
                throw;
            }
        }

        public void CancelTransaction()
        {
            // Cancels the pending sale; EndTransaction runs only after the event handlers return.
            Guid trx_uuid = FinalizeTransaction();
            ws_ref.Cancel(identity, trx_uuid);
            TrxEndEvent(TRX_STATUS.CANCELLED_BY_USER, null);
            EndTransaction();
        }
    }
}
