/*
 * Coupon client that talks to the coupon SOAP service over a binding authenticated by client
 * certificate. Every call uses one SIdentity built from the certificate manager's terminal and
 * merchant ids, and transactional calls first refresh its login from the current operator. Issue
 * and use follow the base transaction tracking: any transaction still open is cancelled on the
 * service and a fresh one is begun. The asynchronous call's callback then ends the transaction and
 * reports the outcome through TrxEndEvent, passing failures to ThrowInternalError. Report lookups
 * keep a cached list from report id to report type, which GetReport needs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaraNor.WsRefCoupons;

namespace QuaraNor.Coupons
{
    internal class AppWsCoupons : BriteRex, IAppCoupons
    {
        private CouponsServiceSoapClient ws_ref;
        /// <summary>
        /// Shared by every call. tid and mid are fixed at construction; login is overwritten on
        /// each operation with the operator code, or -1 when none is set.
        /// </summary>
        private SIdentity identity;
        /// <summary>
        /// Maps report_id to the service's report type string. It stays null until GetReportList
        /// succeeds and is rebuilt on each successful call.
        /// </summary>
        List<KeyValuePair<int, string>> report_type_dict;

        internal AppWsCoupons(BrateVel bratevel) : base(POS_APPS.COUPAPP, bratevel)
        {
            // The binding and the endpoint both come from the same configured address, and the
            // client certificate is attached before any call is made.
            ws_ref = new CouponsServiceSoapClient(GetWsBinding(bratevel.config.app_coupon_ws_address),
                                                    new System.ServiceModel.EndpointAddress(bratevel.config.app_coupon_ws_address));
            ws_ref.ClientCredentials.ClientCertificate.Certificate = bratevel.cert_mgr.client_auth_cert;
            
            identity = new SIdentity
            {
                tid = bratevel.cert_mgr.tid,
                mid = bratevel.cert_mgr.oid,
                login = 0,
            };
        }

        /// <summary>
        /// Raised inside the asynchronous callbacks, either with OK and the voucher details or with
        /// GENERAL_ERROR and null.
        /// </summary>
        public event FnTrxEnd TrxEndEvent;
        
        public string ConnectionTest()
        {
            Guid transaction_uuid;
            // A state other than CLOSE means an id is still held. It is cancelled on the service
            // and ended locally, and no new transaction is begun for the test.
            if (base.BeginTransaction(out transaction_uuid) != ETransactionState.CLOSE)
            {
                this.ws_ref.Cancel2(this.identity, transaction_uuid);
                base.EndTransaction();
            }
            // On OK this returns the locally configured tid, not a value from the response; any
            // other code becomes a WsBridgeException.
            SResponse response = this.ws_ref.ConnectionTest(this.identity);
            if (response.response_code == EResponseCode.OK)
                return this.identity.tid;
            else
                throw new WsBridgeException((int)response.response_code, response.error_extended_information);
        }

        public void IssueCoupon(int? amount_coupon, int? amount_sell, int? pattern_id, APPTRX_FLAGS flags = APPTRX_FLAGS.DEAFULT)
        {
            Guid trx_uuid;
            identity.login = this.bratevel.operator_code ?? -1;
            // If a transaction was still open, it is cancelled, ended and replaced, so trx_uuid
            // names the transaction that is sent with this request.
            if (BeginTransaction(out trx_uuid) != ETransactionState.CLOSE)
            {
                this.ws_ref.Cancel2(identity, trx_uuid);
                EndTransaction();
                BeginTransaction(out trx_uuid);
            }
            // This returns before the service answers; the outcome arrives only in the callback
            // below.
            ws_ref.BeginIssueVoucher2(identity, trx_uuid, pattern_id, amount_coupon, null,
                delegate(IAsyncResult ar)
                {
                    SVoucherDetails voucher;
                    SResponse response = null;
                    try
                    {
                        // EndTransaction runs as soon as the End call returns, whatever the
                        // response code, so the non-OK branch below sees an already ended
                        // transaction.
                        response = ws_ref.EndIssueVoucher2(ar, out voucher);
                        base.EndTransaction();
                    }
                    catch(Exception ex)
                    {
                        // Cancel is best effort: its own failure is swallowed, so the transaction
                        // still ends and the original exception is the one reported.
                        try { ws_ref.Cancel2(identity, trx_uuid); } catch (Exception) { }
                        base.EndTransaction();
                        this.bratevel.ThrowInternalError(POS_APPS.COUPAPP, ex);
                        return;
                    }

                    // voucher is read only on OK. Other codes first give the caller GENERAL_ERROR
                    // with null details, then forward the error.
                    if (response.response_code == EResponseCode.OK)
                    {
                        // A null pattern_id or operator code is recorded as -1, and trx_datetime
                        // is the local time at which the callback ran.
                        if (TrxEndEvent != null)
                            TrxEndEvent(TRX_STATUS.OK, new CPNAPP_TRXEND() {
                                barcode = voucher.barcode,
                                amount = voucher.amount,
                                operator_code = this.bratevel.operator_code ?? -1,
                                pattern_id = pattern_id ?? -1,
                                tid = this.identity.tid,
                                trx_datetime = DateTime.Now,
                                trx_type = TRXTYPE.ISSUE,
                                valid_from = voucher.valid_from,
                                valid_to = voucher.valid_to,
                                serial_nr = voucher.serial_nr,
                                footer_text = voucher.footer_text,
                            });
                    }
                    else
                    {
                        if (TrxEndEvent != null)
                            TrxEndEvent(TRX_STATUS.GENERAL_ERROR, null);
                        this.bratevel.ThrowInternalError(POS_APPS.COUPAPP, new WsBridgeException((int)response.response_code, response.error_extended_information));
                    }
                }, null
                );
        }

        public void UseCoupon(string barcode, int? pattern_id)
        {
            Guid trx_uuid;
            identity.login = this.bratevel.operator_code ?? -1;
            if (BeginTransaction(out trx_uuid) != ETransactionState.CLOSE)
            {
                this.ws_ref.Cancel2(identity, trx_uuid);
                EndTransaction();
                BeginTransaction(out trx_uuid);
            }
            // This uses the same reset and callback pattern as IssueCoupon; pattern_id goes only
            // into the event, and the service receives the barcode.
            this.ws_ref.BeginUseVoucher2(identity, trx_uuid, barcode,
                delegate(IAsyncResult ar)
                {
                    SVoucherDetails voucher_details;
                    SResponse response = null;
                    try
                    {
                        response = this.ws_ref.EndUseVoucher2(ar, out voucher_details);
                        EndTransaction();
                    }
                    catch (Exception ex)
                    {
                        try { ws_ref.Cancel2(identity, trx_uuid); } catch (Exception) { }
                        EndTransaction();
                        bratevel.ThrowInternalError(POS_APPS.COUPAPP, ex);
                        return;
                    }

                    // USE events carry amount and serial_nr but no barcode or validity dates,
                    // which matches what CPNAPP_TRXEND.ToString prints for USE.
                    if (response.response_code == EResponseCode.OK)
                    {
                        if (TrxEndEvent != null)
                        TrxEndEvent(TRX_STATUS.OK, new CPNAPP_TRXEND()
                        {
                            amount = voucher_details.amount,
                            operator_code = bratevel.operator_code ?? -1,
                            pattern_id = pattern_id ?? -1,
                            tid = identity.tid,
                            trx_datetime = DateTime.Now,
                            trx_type = TRXTYPE.USE,
                            serial_nr = voucher_details.serial_nr,
                        });
                    }
                    else
                    {
                        if (TrxEndEvent != null)
                            TrxEndEvent(TRX_STATUS.GENERAL_ERROR, null);
                        this.bratevel.ThrowInternalError(POS_APPS.COUPAPP, new WsBridgeException((int)response.response_code, response.error_extended_information));
                    }
                }, null);
        }

        public void PrintCoupon(int amount_coupon, int amount_sell, int STAN, string barcode, int pattern_id, DateTime trx_date, DateTime expiration_date_from, DateTime expiration_date_to)
        {
            throw new NotSupportedException();
        }

        public void PrintReceiptCopy()
        {
            throw new NotSupportedException();
        }

        public PROMOTION_ITEM[] GetPromotionsList(PROMOTION_TYPE type)
        {
            SPromotionsList[] wsresp;
            // PROMOTION_TYPE is cast by numeric value to the service's EPromotionsType, so the two
            // enums must keep matching positions.
            SResponse response = ws_ref.GetPromotionsList(this.identity, (EPromotionsType)type, out wsresp);
            if (response.response_code == EResponseCode.OK)
            {
                // An OK response with no items yields null, not an empty array, so callers must
                // check for null.
                if (wsresp != null && wsresp.Length > 0)
                {
                    var list = new List<PROMOTION_ITEM>();
                    foreach (var r in wsresp)
                        list.Add(new PROMOTION_ITEM()
                        {
                            pattern_id = r.pattern_id,
                            name = r.name,
                            valid_from = r.valid_from,
                            valid_to = r.valid_to,
                            mode_description = r.mode_description,
                            type_description = r.type_description,
                        });
                    return list.ToArray();
                }
                else
                    return null;
            }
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
                // The cache is replaced even when the service returns no reports, which leaves an
                // empty list rather than null.
                this.report_type_dict = new List<KeyValuePair<int, string>>();
                if (wsreport != null)
                {
                    foreach (var r in wsreport)
                    {
                        this.report_type_dict.Add(new KeyValuePair<int,string>(r.report_id, r.report_type));
                        report.Add(new REPORT_TYPE_ITEM() { application = POS_APPS.COUPAPP, report_id = r.report_id, report_name = r.report_name });
                    }
                }
                return report.ToArray();
            }
            else
                throw new QuaraNor.WsBridgeException((int)response.response_code, response.error_extended_information);
        }

        public string[] GetReport(int report_id, DateTime? date_from, DateTime? date_to)
        {
            // On first use this loads the type list; if that call throws, the exception propagates
            // from here.
            if (report_type_dict == null) GetReportList();
            // List.Find returns a default pair when no id matches, so an unknown report_id sends a
            // null report type to the service.
            var report_type = this.report_type_dict.Find(r => r.Key == report_id).Value;
            this.identity.login = this.bratevel.operator_code ?? -1;
            ArrayOfString report;
            SResponse response = this.ws_ref.GetReport(this.identity, report_type, date_from, date_to, out report);
            if (response.response_code == EResponseCode.OK)
            {
                return report.ToArray();
            }
            else
                throw new QuaraNor.WsBridgeException((int)response.response_code, response.error_extended_information);
            
        }


    }
}
