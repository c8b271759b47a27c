/*
 * Loyalty client for the loyalty SOAP service. The points, correction, prize and transfer
 * operations share one pattern. Each refreshes the operator login, cancels and restarts any open
 * transaction and starts an asynchronous call. The callback raises TrxEndEvent with OK and a
 * LOYAPP_TRXEND, or with GENERAL_ERROR and null, and forwards service errors to
 * ThrowInternalError. FetchCardData wraps the asynchronous card query in a blocking wait with an
 * optional timeout. Report lookups keep a cached list from report id to report type, which
 * GetReport needs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using QuaraNor.WsRefLoyalty;

namespace QuaraNor.Loyalty {
    class AppWsLoyalty: BriteRex, IAppLoyalty {
        private LoyaltyWSSoapClient ws_ref;
        private SIdentity identity;
        /// <summary>
        /// Maps report_id to its report type string. It stays null until GetReportList succeeds and
        /// is refilled on each success.
        /// </summary>
        List<KeyValuePair<int, string>> report_type_dict;

        /// <summary>
        /// The callbacks invoke this without a null check, so a handler must be attached before any
        /// operation starts.
        /// </summary>
        public event FnTrxEnd TrxEndEvent;


        internal AppWsLoyalty(BrateVel bratevel) : base(POS_APPS.LOYOPT, bratevel) {
            ws_ref = new LoyaltyWSSoapClient(GetWsBinding(bratevel.config.app_loyalty_ws_address), 
                                                new System.ServiceModel.EndpointAddress(bratevel.config.app_loyalty_ws_address));
            ws_ref.ClientCredentials.ClientCertificate.Certificate = bratevel.cert_mgr.client_auth_cert;
            identity = new SIdentity() {
                tid = bratevel.cert_mgr.tid,
                mid = bratevel.cert_mgr.oid,
                login = 0,
            };
        }


        public string ConnectionTest() {
            Guid trx_uuid;
            // Clears any open transaction without starting another, and returns the configured tid
            // on OK.
            if (BeginTransaction(out trx_uuid) != ETransactionState.CLOSE) {
                ws_ref.Cancel2(identity, trx_uuid);
                EndTransaction();
            }
            SResponse response = ws_ref.ConnectionTest(identity);
            if (response.response_code == EResponseCode.OK)
                return identity.tid;
            else
                throw new WsBridgeException((int)response.response_code, response.error_extended_information);
        }

        public void AddPoints(string pan, int amount, string receipt_number, int? points_qty, APPTRX_FLAGS flags = APPTRX_FLAGS.DEAFULT) {
            Guid trx_uuid;
            // login becomes the operator code, or -1 when none is set, and stays in the shared
            // identity for later calls.
            identity.login = bratevel.operator_code ?? -1;
            // An open transaction is cancelled on the service, ended and replaced, so trx_uuid is
            // fresh for this request.
            if (BeginTransaction(out trx_uuid) != ETransactionState.CLOSE) {
                ws_ref.Cancel2(identity, trx_uuid);
                EndTransaction();
                BeginTransaction(out trx_uuid);
            }
            // points_qty may be null and is passed through unchanged; the call returns before the
            // service answers.
            ws_ref.BeginAddPoints(identity, trx_uuid, pan, amount, receipt_number, points_qty,
                (IAsyncResult ar) => {
                    SLoyaltyDetails trx_details;
                    // An exception from End raises a failed end event and does not cancel the
                    // transaction.
                    SResponse response;
                    try {
                        response = ws_ref.EndAddPoints(ar, out trx_details);
                    } catch (Exception) {
                        TrxEndEvent(TRX_STATUS.GENERAL_ERROR, null);
                        return;
                    }

                    // The event is built from the request and the identity, not from the returned
                    // trx_details.
                    if (response.response_code == EResponseCode.OK) {
                        TrxEndEvent(TRX_STATUS.OK, new LOYAPP_TRXEND() {
                            operator_code = bratevel.operator_code ?? -1,
                            pan_number = pan,
                            tid = identity.tid,
                            trx_datetime = DateTime.Now,
                            trx_type = TRXTYPE.ADD_POINTS,
                        });
                    } else {
                        TrxEndEvent(TRX_STATUS.GENERAL_ERROR, null);
                        bratevel.ThrowInternalError(POS_APPS.LOYOPT, new WsBridgeException((int)response.response_code, response.error_extended_information));
                    }
                }, null
                );
        }

        public void Correction(string pan, int amount, string receipt_number, int points_qty, APPTRX_FLAGS flags = APPTRX_FLAGS.DEAFULT)
        {
            Guid trx_uuid;
            identity.login = bratevel.operator_code ?? -1;
            if (BeginTransaction(out trx_uuid) != ETransactionState.CLOSE) {
                ws_ref.Cancel2(identity, trx_uuid);
                EndTransaction();
                BeginTransaction(out trx_uuid);
            }
            // Correction takes a required points_qty; its result handling matches AddPoints.
            ws_ref.BeginCorrection(identity, trx_uuid, pan, amount, receipt_number, points_qty,
                (IAsyncResult ar) => {
                    SLoyaltyDetails trx_details;
                    SResponse response;
                    try {
                        response = ws_ref.EndCorrection(ar, out trx_details);
                    } catch (Exception) {
                        TrxEndEvent(TRX_STATUS.GENERAL_ERROR, null);
                        return;
                    }

                    if (response.response_code == EResponseCode.OK) {
                        TrxEndEvent(TRX_STATUS.OK, new LOYAPP_TRXEND() {
                            operator_code = bratevel.operator_code ?? -1,
                            pan_number = pan,
                            tid = identity.tid,
                            trx_datetime = DateTime.Now,
                            trx_type = TRXTYPE.CORRECTION,
                        });
                    } else {
                        TrxEndEvent(TRX_STATUS.GENERAL_ERROR, null);
                        bratevel.ThrowInternalError(POS_APPS.LOYOPT, new WsBridgeException((int)response.response_code, response.error_extended_information));
                    }
                }, null
                );
        }

        public void PrizeDelivery(string pan, int prize_qty, int? points_qty, string prize_name, string ext_prize_id, APPTRX_FLAGS flags = APPTRX_FLAGS.DEAFULT)
        {
            Guid trx_uuid;
            identity.login = bratevel.operator_code ?? -1;
            if (BeginTransaction(out trx_uuid) != ETransactionState.CLOSE) {
                ws_ref.Cancel2(identity, trx_uuid);
                EndTransaction();
                BeginTransaction(out trx_uuid);
            }
            // Sends the prize quantity, optional points, prize name and external prize id; result
            // handling matches AddPoints.
            ws_ref.BeginPrizeDelivery(identity, trx_uuid, pan, prize_qty, points_qty, prize_name, ext_prize_id,
                (IAsyncResult ar) => {
                    SLoyaltyDetails trx_details;
                    SResponse response;
                    try {
                        response = ws_ref.EndPrizeDelivery(ar, out trx_details);
                    } catch (Exception) {
                        TrxEndEvent(TRX_STATUS.GENERAL_ERROR, null);
                        return;
                    }

                    if (response.response_code == EResponseCode.OK) {
                        TrxEndEvent(TRX_STATUS.OK, new LOYAPP_TRXEND() {
                            operator_code = bratevel.operator_code ?? -1,
                            pan_number = pan,
                            tid = identity.tid,
                            trx_datetime = DateTime.Now,
                            trx_type = TRXTYPE.PRIZE_DELIVERY,
                        });
                    } else {
                        TrxEndEvent(TRX_STATUS.GENERAL_ERROR, null);
                        bratevel.ThrowInternalError(POS_APPS.LOYOPT, new WsBridgeException((int)response.response_code, response.error_extended_information));
                    }
                }, null
                );
        }

        public void PointsTransfer(int points_qty, APPTRX_FLAGS flags = APPTRX_FLAGS.DEAFULT)
        {
            Guid trx_uuid;
            identity.login = bratevel.operator_code ?? -1;
            if (BeginTransaction(out trx_uuid) != ETransactionState.CLOSE) {
                ws_ref.Cancel2(identity, trx_uuid);
                EndTransaction();
                BeginTransaction(out trx_uuid);
            }
            ws_ref.BeginPointsTransfer(identity, trx_uuid, out string token,
                (IAsyncResult ar) => {
                    SResponse response;
                    try {
                        response = ws_ref.EndPointsTransfer(ar, out token);
                    } catch (Exception) {
                        // This callback ends the transaction on every path, before it raises the
                        // event.
                        EndTransaction();
                        TrxEndEvent(TRX_STATUS.GENERAL_ERROR, null);
                        return;
                    }
                    EndTransaction();

                    if (response.response_code == EResponseCode.OK) {
                        // The event has no PAN, because this operation takes none.
                        TrxEndEvent(TRX_STATUS.OK, new LOYAPP_TRXEND() {
                            operator_code = bratevel.operator_code ?? -1,
                            tid = identity.tid,
                            trx_datetime = DateTime.Now,
                            trx_type = TRXTYPE.POINTS_TRANSFER,
                        });
                    } else {
                        TrxEndEvent(TRX_STATUS.GENERAL_ERROR, null);
                        bratevel.ThrowInternalError(POS_APPS.LOYOPT, new WsBridgeException((int)response.response_code, response.error_extended_information));
                    }
                }, null
                );
        }

        /// <summary>
        /// Blocks the caller until the asynchronous card query finishes or the timeout passes.
        /// card_data is filled only on OK; otherwise it is an empty LOYAPP_CARDDATA.
        /// </summary>
        public TRX_STATUS FetchCardData(string pan, out LOYAPP_CARDDATA card_data, int? timeout = null) {
            Guid trx_uuid;
            identity.login = bratevel.operator_code ?? -1;
            if (BeginTransaction(out trx_uuid) != ETransactionState.CLOSE) {
                ws_ref.Cancel2(identity, trx_uuid);
                EndTransaction();
                BeginTransaction(out trx_uuid);
            }

            // Written by the callback and read after the wait, so these defaults are what the
            // caller gets on failure.
            LOYAPP_CARDDATA fetched_card_data = new LOYAPP_CARDDATA();
            SResponse response = null;
            // The callback sets this in its finally block, so the wait loop ends after both
            // success and exceptions.
            bool request_ready = false;
            ws_ref.BeginCardData(identity, trx_uuid, pan,
                (IAsyncResult ar) => {
                    SCardData wscard_data;
                    try {
                        response = ws_ref.EndCardData(ar, out wscard_data);
                        // Only an OK reply fills the card data; other codes keep the defaults and
                        // are mapped after the wait.
                        if (response.response_code == EResponseCode.OK) {
                            fetched_card_data = new LOYAPP_CARDDATA() {
                                PAN = wscard_data.pan_number,
                                firstname = wscard_data.firstname,
                                lastname = wscard_data.lastname,
                                program_name = wscard_data.program_name,
                                attributes = wscard_data.selected_attributes != null ? wscard_data.selected_attributes.Select(a=>a.id.ToString()+"="+a.value+"\n").Aggregate("", (sum,next)=>sum+next) : null,
                                points_qty = wscard_data.points_qty ?? 0,
                                blocked = (wscard_data.blocked == EColouredStatus.BLOCKED),
                                suspention = (wscard_data.suspention == EColouredStatus.BLOCKED),
                            };
                            request_ready = true;
                            // On OK the transaction is cancelled on the service and ended locally
                            // straight away.
                            ws_ref.Cancel2(identity, trx_uuid);
                            EndTransaction();
                        }
                    }
                    catch(Exception ex) {
                        // An exception becomes an INTERNAL_ERROR response that carries the message
                        // and stack trace, and the mapping below rethrows it as a
                        // WsBridgeException.
                        response = new SResponse() {
                            FN_id = 0x01,
                            response_code = EResponseCode.INTERNAL_ERROR,
                            error_descripton = ex.Message,
                            error_extended_information = ex.StackTrace
                        };
                    }
                    finally {
                        request_ready = true;
                    }
                    
                }, null
                );
            // Polls every 100 ms. With no timeout it waits until the callback finishes. With a
            // timeout of 5 seconds, the counter goes 100, 200 ... 4900 with a sleep at each step
            // and stops at 5000, which is about 4.9 s of sleeping.
            for(int time = 0; !request_ready && (timeout == null || (time += 100) < timeout*1000); Thread.Sleep(100));
            card_data = fetched_card_data;
            // A null response means the callback had not finished, and that is reported as a
            // TimeoutException. OK, TIMEOUT and CARD_DOES_NOT_EXIST map to statuses, and any other
            // code is thrown.
            if (response != null) {
                switch (response.response_code) {
                    case EResponseCode.OK:
                        return TRX_STATUS.OK;
                    case EResponseCode.TIMEOUT:
                        return TRX_STATUS.TIMEOUT;
                    case EResponseCode.CARD_DOES_NOT_EXIST:
                        return TRX_STATUS.CARD_UNSUPPORTED;
                    default:
                        throw new WsBridgeException((int)response.response_code, response.error_extended_information);
                }
            }
            throw new System.TimeoutException("Upłynął timeout operacji.");
        }

        public void PrintReceiptCopy() {
            // This is synchronous. On a non-OK reply it cancels with Guid.Empty, ends the local
            // transaction and forwards the error.
            SResponse response = ws_ref.CopyLastPrint(identity);
            if(response.response_code != EResponseCode.OK) {
                ws_ref.Cancel2(identity, Guid.Empty);
                EndTransaction();
                bratevel.ThrowInternalError(POS_APPS.LOYOPT, new WsBridgeException((int)response.response_code, response.error_extended_information));
            }
        }

        public PRIZE_ITEM[] GetPrizeList() {
            SPrizeList[] wsprizelist;
            SResponse response = ws_ref.GetPrizeList(identity, out wsprizelist);
            if (response.response_code == EResponseCode.OK) {
                var prizelist = new List<PRIZE_ITEM>();
                // A null list yields an empty array.
                if(wsprizelist != null) {
                    foreach(var p in wsprizelist)
                        prizelist.Add(new PRIZE_ITEM() { id = p.id, label = p.label});
                }
                return prizelist.ToArray();
            } else {
                throw new WsBridgeException((int)response.response_code, response.error_extended_information);
            }
        }

        public REPORT_TYPE_ITEM[] GetReportList() {
            SReportList[] wsreport;
            SResponse response = ws_ref.GetReportList(identity, out wsreport);
            if (response.response_code == EResponseCode.OK) {
                var report = new List<REPORT_TYPE_ITEM>();
                // Replaced on every OK reply, so ids that have gone away drop out; an empty reply
                // leaves an empty list, not null.
                report_type_dict = new List<KeyValuePair<int, string>>();
                if (wsreport != null) {
                    foreach (var r in wsreport) {
                        report_type_dict.Add(new KeyValuePair<int, string>(r.report_id, r.report_type));
                        // Entries are tagged with LOYOPT, the application of this client.
                        report.Add(new REPORT_TYPE_ITEM() { application = POS_APPS.LOYOPT, report_id = r.report_id, report_name = r.report_name });
                    }
                }
                return report.ToArray();
            }
            else
                throw new WsBridgeException((int)response.response_code, response.error_extended_information);
        }

        public string[] GetReport(int report_id, DateTime? date_from, DateTime? date_to)
        {
            // Loads the type list first when it has never been fetched; any exception there
            // propagates.
            if (report_type_dict == null) GetReportList();
            // Find returns a default pair for an unknown id, so a null report type is sent.
            var report_type = this.report_type_dict.Find(r => r.Key == report_id).Value;
            this.identity.login = this.bratevel.operator_code ?? -1;
            ArrayOfString report;
            SResponse response = this.ws_ref.GetReport(this.identity, report_type, date_from, date_to, out report);
            if (response.response_code == EResponseCode.OK)
            {
                return report.ToArray();
            }
            else
                throw new WsBridgeException((int)response.response_code, response.error_extended_information);            
        }

    }
}
