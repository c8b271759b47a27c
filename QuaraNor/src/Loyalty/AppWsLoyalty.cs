/*
 * Serves the loyalty application through a SOAP web service. Points, correction and prize
 * operations open a transaction with BeginTransaction, cancelling and reopening one that is still
 * open, then start the asynchronous service method. The completion callback ends the transaction
 * and hands the response to InvokeTrxEnd, which raises TrxEndEvent with the result or with
 * GENERAL_ERROR. The connection test, the prize and report lists, report fetching and card data
 * are synchronous, and each throws WsBridgeException when the response code is not OK. A single
 * identity object carries the terminal and merchant ids to every call.
 */
using System;
using System.Collections.Generic;
using QuaraNor.Coupons;
using QuaraNor.WsRefLoyalty;


namespace QuaraNor.Loyalty
{
    internal class AppWsLoyalty : BriteRex, IAppLoyalty
    {
        /// <summary>
        /// The client is built for the configured loyalty address and authenticates with the client
        /// certificate from the certificate manager.
        /// </summary>
        private LoyaltyWSSoapClient ws_ref;
        /// <summary>
        /// A single identity is shared by all calls. Its login starts at 0 and is set to the
        /// operator code, or -1, only before the points, correction, prize, card and report-fetch
        /// calls. ConnectionTest, GetPrizeList and GetReportList therefore send whatever login was
        /// last set.
        /// </summary>
        private SIdentity identity;

        public event FnTrxEnd TrxEndEvent;


        public AppWsLoyalty(BrateVel bratevel)
            : base(POS_APPS.LOYOPT, bratevel)
        {
            // tworzony obiekt komunikujący się z serwerem
            ws_ref = new LoyaltyWSSoapClient(GetWsBinding(bratevel.config.app_loyalty_ws_address), new System.ServiceModel.EndpointAddress(bratevel.config.app_loyalty_ws_address));
            ws_ref.ClientCredentials.ClientCertificate.Certificate = bratevel.cert_mgr.client_auth_cert;
            // dane identyfikacyjne POSa
            identity = new SIdentity() { tid = bratevel.cert_mgr.tid, mid = bratevel.cert_mgr.oid, login = 0 };
        }

        /// <summary>
        /// Turns a completed service response into an event. On OK, it raises a LOYAPP_TRXEND, with
        /// an ISSUE coupon attached only when the details include a voucher; a null points_qty
        /// becomes 0. Any other code raises GENERAL_ERROR with no data, then reports a
        /// WsBridgeException through ThrowInternalError.
        /// </summary>
        private void InvokeTrxEnd(TRXTYPE trx_type, STrxDetails trx_details, SResponse resp)
        {
            if (resp.response_code == QuaraNor.WsRefLoyalty.EResponseCode.OK)
            {
                CPNAPP_TRXEND? trx_voucher = null;
                if (TrxEndEvent != null)
                {
                    if (trx_details.voucher!=null)
                    trx_voucher = new CPNAPP_TRXEND()
                    {
                        amount = trx_details.voucher.amount,
                        barcode = trx_details.voucher.barcode,
                        footer_text = trx_details.voucher.footer_text,
                        operator_code = trx_details.operator_code, 
                        pattern_id = trx_details.voucher.pattern_id,
                        serial_nr = trx_details.voucher.serial_nr,
                        tid = trx_details.tid,
                        trx_datetime=trx_details.trx_datetime,
                        trx_type = QuaraNor.Coupons.TRXTYPE.ISSUE,
                        valid_from = trx_details.voucher.valid_from,
                        valid_to = trx_details.voucher.valid_to
                       
                    };

                    TrxEndEvent(TRX_STATUS.OK, new LOYAPP_TRXEND()
                    {
                        trx_type = trx_type,
                        amount = trx_details.amount,
                        operator_code = trx_details.operator_code,
                        points_before_trx =  trx_details.points_before_trx,
                        points_qty =  trx_details.points_qty ?? 0,
                        points_prize=trx_details.points_award,
                        second_track=trx_details.pan,
                        STAN = trx_details.STAN,
                        tid=trx_details.tid,
                        trx_datetime=trx_details.trx_datetime,
                        voucher=trx_voucher,
                    });
                }
            }
            else
            {
                if (TrxEndEvent != null)
                    TrxEndEvent(TRX_STATUS.GENERAL_ERROR, null);
                // This error is reported whether or not anyone subscribes to the event.
                bratevel.ThrowInternalError(POS_APPS.LOYOPT, new WsBridgeException((int)resp.response_code, resp.error_extended_information));
                    
            }
        }

        #region IAppLoyalty Members

        public string ConnectionTest()
        {
            STrxDetails trx_details;
            Guid trx_uuid;

            // A transaction left open is cancelled on the server and ended locally before the
            // test. The test itself uses Guid.Empty, not a transaction id.
            if (BeginTransaction(out trx_uuid) != ETransactionState.CLOSE)
            {
                ws_ref.Cancel(identity, trx_uuid);
                EndTransaction();
            }

            SResponse resp = ws_ref.ConnectionTest(identity, Guid.Empty, out trx_details);
            if (resp.response_code == EResponseCode.OK)
                return trx_details.tid;
            else
                throw new WsBridgeException((int)resp.response_code, resp.error_extended_information);
        }

        // dodawanie punktów
        public void AddPoints(string pan, int amount, string receipt_number, int? points_qty, APPTRX_FLAGS flags )
        {
            Guid trx_uuid;

            //reklamanty we flagach nie są obsługiwane

            identity.login = bratevel.operator_code ?? -1;

            // When BeginTransaction reports a state other than CLOSE, the earlier transaction is
            // cancelled on the server and ended, and a fresh uuid is taken for this call.
            if (BeginTransaction(out trx_uuid) != ETransactionState.CLOSE)
            {
                ws_ref.Cancel(identity, trx_uuid);
                EndTransaction();
                BeginTransaction(out trx_uuid);
            }

            // Returns immediately, and the lambda runs when the service call completes. It
            // captures trx_uuid so it can cancel that transaction if EndAddPoints throws.
            ws_ref.BeginAddPoints(identity, trx_uuid, pan, amount, receipt_number, points_qty, (ar) =>
            {
                STrxDetails trx_details;
                SResponse resp = null;
                try
                {
                    resp = ws_ref.EndAddPoints(ar, out trx_details);
                    // The transaction is ended on both success and failure, before any event or
                    // error report.
                    EndTransaction();
                }
                catch (Exception e)
                {
                    // Errors from Cancel are swallowed so that EndTransaction and the error report
                    // still run.
                    try { ws_ref.Cancel(identity, trx_uuid); } catch (Exception) { }
                    EndTransaction();
                    bratevel.ThrowInternalError(POS_APPS.LOYOPT, e);
                    return;
                }

                // Reached only when EndAddPoints returned. InvokeTrxEnd then decides by the
                // response code whether the event reports success or GENERAL_ERROR.
                InvokeTrxEnd(TRXTYPE.ADD_POINTS, trx_details, resp);
            }, null);
        }

        // korekta transakcji
        public void Correction(string pan, int amount, string receipt_number, int points_qty, APPTRX_FLAGS flags)
        {
            Guid trx_uuid;

            //reklamanty we flagach nie są obsługiwane

            identity.login = bratevel.operator_code ?? -1;

            // Same open, cancel and reopen step as AddPoints. Unlike AddPoints, points_qty here is
            // always sent as a number.
            if (BeginTransaction(out trx_uuid) != ETransactionState.CLOSE)
            {
                ws_ref.Cancel(identity, trx_uuid);
                EndTransaction();
                BeginTransaction(out trx_uuid);
            }

            ws_ref.BeginCorrectPoints(identity, trx_uuid, pan, amount, receipt_number, points_qty, (ar) =>
            {
                STrxDetails trx_details;
                SResponse resp = null;
                try
                {
                    // Same completion handling as AddPoints: the transaction is ended, or
                    // cancelled and ended on error.
                    resp = ws_ref.EndCorrectPoints(ar, out trx_details);
                    EndTransaction();
                }
                catch (Exception e)
                {
                    try { ws_ref.Cancel(identity, trx_uuid); } catch (Exception) { }
                    EndTransaction();
                    bratevel.ThrowInternalError(POS_APPS.LOYOPT, e);
                    return;
                }

                // The event is typed CORRECTION.
                InvokeTrxEnd(TRXTYPE.CORRECTION, trx_details, resp);
            }, null);
        }

        // wydanie nagrody
        public void PrizeDelivery(string pan, int prize_qty, int? points_qty, string prize_name, string ext_prize_id, APPTRX_FLAGS flags)
        {
            Guid trx_uuid;

            //reklamanty we flagach nie są obsługiwane

            identity.login = bratevel.operator_code ?? -1;

            if (BeginTransaction(out trx_uuid) != ETransactionState.CLOSE)
            {
                ws_ref.Cancel(identity, trx_uuid);
                EndTransaction();
                BeginTransaction(out trx_uuid);
            }

            // Same transaction flow as AddPoints, with the prize details passed to the award
            // redemption service.
            ws_ref.BeginAwardRedemption(identity, trx_uuid, pan, prize_name, prize_qty, points_qty, ext_prize_id, (ar) =>
            {
                STrxDetails trx_details;
                SResponse resp = null;
                try
                {
                    resp = ws_ref.EndAwardRedemption(ar, out trx_details);
                    EndTransaction();
                }
                catch (Exception e)
                {
                    try { ws_ref.Cancel(identity, trx_uuid); } catch (Exception) { }
                    EndTransaction();
                    bratevel.ThrowInternalError(POS_APPS.LOYOPT, e);
                    return;
                }

                // The event is typed PRIZE_DELIVERY.
                InvokeTrxEnd(TRXTYPE.PRIZE_DELIVERY, trx_details, resp);
            }, null);
        }

        public void PointsTransfer(int points_qty, APPTRX_FLAGS flags)
        {
            // This operation is not offered over the web service.
            throw new NotSupportedException();
        }

        public void PrintReceiptCopy()
        {
            throw new NotSupportedException();
        }

        public PRIZE_ITEM[] GetPrizeList()
        {
            SAwardList[] ptr_award_list;

            // GetPrizeList runs synchronously and with no transaction.
            SResponse resp = ws_ref.GetAwardList(identity, out ptr_award_list);

            if (resp.response_code == EResponseCode.OK)
            {
                // A null or empty award list gives null, not an empty array.
                if (ptr_award_list != null && ptr_award_list.Length > 0)
                {
                    List<PRIZE_ITEM> aw = new List<PRIZE_ITEM>();

                    // coupon_issue is true only when award_coupon is exactly "Y".
                    foreach (SAwardList award in ptr_award_list)
                        aw.Add(new PRIZE_ITEM()
                        {
                            id = award.award_id,
                            symbol = award.award_symbol,
                            description = award.award_description,
                            points = award.award_points,
                            coupon_issue = award.award_coupon == "Y"
                        }
                    );
                    return aw.ToArray();
                }
                else
                    return null;
            }
            else
                throw new WsBridgeException((int)resp.response_code, resp.error_extended_information);
        }

        public TRX_STATUS FetchCardData(string pan, out LOYAPP_CARDDATA card_data, int? timeout)
        {
            STrxDetails trx_details;

            identity.login = bratevel.operator_code ?? -1;

            // Runs synchronously with Guid.Empty as the transaction id, so the method either
            // returns OK or throws.
            SResponse resp = ws_ref.GetCardDetails(identity, Guid.Empty, pan, out trx_details);

            if (resp.response_code == EResponseCode.OK)
            {
                // second_track is the pan passed in, not a value read from the response.
                card_data = new LOYAPP_CARDDATA()
                {
                    client_group = trx_details.card_details.client_group,
                    expiration_date = trx_details.card_details.expiration_date,
                    operator_code = trx_details.operator_code,
                    points_qty = trx_details.card_details.balance,
                    second_track = pan,
                    STAN = trx_details.STAN,
                    tid = trx_details.tid,
                    trx_datetime = trx_details.trx_datetime
                };
                return TRX_STATUS.OK;
            }
            else
                throw new WsBridgeException((int)resp.response_code, resp.error_extended_information);
        }

        #region Raporty

        public REPORT_TYPE_ITEM[] GetReportList()
        {
            SReportList[] report_list;

            SResponse resp = ws_ref.GetReportList(identity, out report_list);
            if (resp.response_code == EResponseCode.OK)
            {
                List<REPORT_TYPE_ITEM> aw = new List<REPORT_TYPE_ITEM>();
                // Unlike GetPrizeList, a null list from the service gives an empty array.
                if (report_list != null)
                {
                    foreach (SReportList report in report_list)
                        aw.Add(new REPORT_TYPE_ITEM()
                        {
                            application = POS_APPS.LOYOPT,
                            report_id = report.report_id,
                            report_name = report.report_name
                        }
                    );
                }

                return aw.ToArray();
            }
            else
                throw new WsBridgeException((int)resp.response_code, resp.error_extended_information);
        }

        public string[] GetReport(int report_id, DateTime? date_from, DateTime? date_to)
        {
            ArrayOfString report_data;

            identity.login = bratevel.operator_code ?? -1;

            // The date bounds are passed through unchanged, nulls included. The report is returned
            // as an array of the strings the service sent.
            SResponse resp = ws_ref.GetReport(identity, report_id, date_from, date_to, out report_data);
            if (resp.response_code == EResponseCode.OK)
            {
                return report_data.ToArray();
            }
            else
                throw new WsBridgeException((int)resp.response_code, resp.error_extended_information);
        }
        #endregion
    }


    #endregion
}
