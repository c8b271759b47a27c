/*
 * Gift card client for the gift SOAP service. Each card operation refreshes the operator login,
 * then cancels and restarts any open transaction. It then starts an asynchronous service call
 * whose callback raises the single registered handler. The handler gets TRX_STATUS.OK and a
 * GIFTAPP_TRXEND built from the request arguments, the configured tid and the local time.
 * ConnectionTest and PrintReceiptCopy are synchronous and turn non-OK codes into an exception or
 * an internal error.
 */
using System;
using QuaraNor.WsRefGift;

namespace QuaraNor.Gift
{
    public class AppWsGift: BriteRex, IAppGift
    {
        private GiftWSSoapClient ws_ref;
        private SIdentity identity;
        /// <summary>
        /// Backing field for TrxEndEvent; it holds at most one handler.
        /// </summary>
        private event FnTrxEnd trxEndEvent;

        internal AppWsGift(BrateVel bratevel) : base(POS_APPS.GIFTAPP, bratevel)
        {
            this.ws_ref = new GiftWSSoapClient(GetWsBinding(bratevel.config.app_gift_ws_address), 
                                                new System.ServiceModel.EndpointAddress(bratevel.config.app_gift_ws_address));
            this.ws_ref.ClientCredentials.ClientCertificate.Certificate = bratevel.cert_mgr.client_auth_cert;
            this.identity = new SIdentity()
            {
                tid = bratevel.cert_mgr.tid,
                mid = bratevel.cert_mgr.oid,
                login = 0,
            };
            
        }
  
        public event FnTrxEnd TrxEndEvent {
            // Adding replaces any earlier handler instead of combining with it, and removing
            // clears it whatever handler is passed.
            add { this.trxEndEvent = value; }
            remove { this.trxEndEvent = null; }
        }

        public string ConnectionTest()
        {
            Guid trx_uuid;

            //resetowanie statusu
            if (this.BeginTransaction(out trx_uuid) != ETransactionState.CLOSE)
            {
                // Cancels the open id on the service and ends it locally; no new transaction is
                // begun for the test.
                this.ws_ref.Cancel2(this.identity, trx_uuid);
                this.EndTransaction();
            }
            var response = this.ws_ref.ConnectionTest(this.identity);

            // Returns the configured tid, not a value from the reply.
            if (response.response_code == EResponseCode.OK)
                return this.identity.tid;
            else
                throw new WsBridgeException((int)response.response_code, response.error_extended_information);            
        }

        public void Activation(int amount, string receipt_nr, string pan_number, APPTRX_FLAGS flags = APPTRX_FLAGS.DEAFULT)
        {
            Guid trx_uuid;
            // login becomes the operator code, or -1 when none is set.
            this.identity.login = this.bratevel.operator_code ?? -1;
            // A transaction still open from an earlier call is cancelled, ended and replaced, so
            // trx_uuid is the id sent below.
            if (BeginTransaction(out trx_uuid) != ETransactionState.CLOSE)
            {
                this.ws_ref.Cancel2(identity, trx_uuid);
                EndTransaction();
                BeginTransaction(out trx_uuid);
            }
            // Activation goes to the service's CheckBalance2 call, with the receipt, PAN and
            // amount.
            ws_ref.BeginCheckBalance2(identity, trx_uuid, receipt_nr, pan_number, amount,
                (IAsyncResult ar) =>
                {
                    // The event carries the request's own amount, receipt and PAN. The third
                    // argument, the product dialog, is null in every call from this class.
                    if (this.trxEndEvent != null)
                        this.trxEndEvent(TRX_STATUS.OK, new GIFTAPP_TRXEND()
                        {
                            amount = amount,
                            operator_code = this.bratevel.operator_code ?? -1,
                            pan_number = pan_number,
                            receipt_nr = receipt_nr,
                            tid = this.identity.tid,
                            trx_datetime = DateTime.Now,
                            trx_type = TRXTYPE.ACTIVATION,
                        }, null
                        );
                }, null
                );
        }

        public void Sell(int amount, string receipt_nr, string pan_number, APPTRX_FLAGS flags = APPTRX_FLAGS.DEAFULT)
        {
            Guid trx_uuid;
            this.identity.login = this.bratevel.operator_code ?? -1;
            if (BeginTransaction(out trx_uuid) != ETransactionState.CLOSE)
            {
                this.ws_ref.Cancel2(identity, trx_uuid);
                EndTransaction();
                BeginTransaction(out trx_uuid);
            }
            // Sell2 uses the same reset and event pattern, with trx_type SELL.
            ws_ref.BeginSell2(identity, trx_uuid, receipt_nr, pan_number, amount,
                (IAsyncResult ar) =>
                {
                    if (this.trxEndEvent != null)
                        this.trxEndEvent(TRX_STATUS.OK, new GIFTAPP_TRXEND()
                        {
                            amount = amount,
                            operator_code = this.bratevel.operator_code ?? -1,
                            pan_number = pan_number,
                            receipt_nr = receipt_nr,
                            tid = this.identity.tid,
                            trx_datetime = DateTime.Now,
                            trx_type = TRXTYPE.SELL,
                        }, null
                        );
                }, null
                );
        }

        public void Recharge(int amount, string receipt_nr, string pan_number, APPTRX_FLAGS flags = APPTRX_FLAGS.DEAFULT)
        {
            Guid trx_uuid;
            this.identity.login = this.bratevel.operator_code ?? -1;
            if (BeginTransaction(out trx_uuid) != ETransactionState.CLOSE)
            {
                this.ws_ref.Cancel2(identity, trx_uuid);
                EndTransaction();
                BeginTransaction(out trx_uuid);
            }
            // Recharge2 follows the same pattern, with trx_type RECHARGE.
            ws_ref.BeginRecharge2(identity, trx_uuid, receipt_nr, pan_number, amount,
                (IAsyncResult ar) =>
                {
                    if (this.trxEndEvent != null)
                        this.trxEndEvent(TRX_STATUS.OK, new GIFTAPP_TRXEND()
                        {
                            amount = amount,
                            operator_code = this.bratevel.operator_code ?? -1,
                            pan_number = pan_number,
                            receipt_nr = receipt_nr,
                            tid = this.identity.tid,
                            trx_datetime = DateTime.Now,
                            trx_type = TRXTYPE.RECHARGE,
                        }, null
                        );
                }, null
                );
        }

        public void Reversal(string pan_number, int STAN, DateTime trx_datetime)
        {
            Guid trx_uuid;
            this.identity.login = this.bratevel.operator_code ?? -1;
            if (BeginTransaction(out trx_uuid) != ETransactionState.CLOSE)
            {
                this.ws_ref.Cancel2(identity, trx_uuid);
                EndTransaction();
                BeginTransaction(out trx_uuid);
            }
            // Storno2 reverses by PAN, STAN and the original date. The event reports the current
            // time rather than trx_datetime, and it has no amount.
            ws_ref.BeginStorno2(identity, trx_uuid, pan_number, STAN, trx_datetime,
                (IAsyncResult ar) =>
                {
                    if (this.trxEndEvent != null)
                        this.trxEndEvent(TRX_STATUS.OK, new GIFTAPP_TRXEND()
                        {
                            operator_code = this.bratevel.operator_code ?? -1,
                            pan_number = pan_number,
                            tid = this.identity.tid,
                            trx_datetime = DateTime.Now,
                            trx_type = TRXTYPE.REVERSAL,
                        }, null
                        );
                }, null
                );
        }

        public void CardStatus(string pan_number, APPTRX_FLAGS flags = APPTRX_FLAGS.DEAFULT)
        {
            Guid trx_uuid;
            this.identity.login = this.bratevel.operator_code ?? -1;
            if (BeginTransaction(out trx_uuid) != ETransactionState.CLOSE)
            {
                this.ws_ref.Cancel2(identity, trx_uuid);
                EndTransaction();
                BeginTransaction(out trx_uuid);
            }
            // The balance check uses CheckBalance2 with an empty receipt number and a zero amount,
            // and the event has no amount or receipt.
            ws_ref.BeginCheckBalance2(identity, trx_uuid, string.Empty, pan_number, 0,
                (IAsyncResult ar) =>
                {
                    if (this.trxEndEvent != null)
                        this.trxEndEvent(TRX_STATUS.OK, new GIFTAPP_TRXEND()
                        {
                            operator_code = this.bratevel.operator_code ?? -1,
                            pan_number = pan_number,
                            tid = this.identity.tid,
                            trx_datetime = DateTime.Now,
                            trx_type = TRXTYPE.CHECK_BALANCE,
                        }, null
                        );
                }, null
                );
        }

        public void PrintReceiptCopy()
        {

            // This is synchronous and begins no transaction, but a non-OK reply ends the current
            // one before the error is forwarded.
            SResponse response = this.ws_ref.CopyLastPrint(this.identity);
            if (response.response_code != EResponseCode.OK)
            {
                this.EndTransaction();
                this.bratevel.ThrowInternalError(POS_APPS.GIFTAPP, new WsBridgeException((int)response.response_code, response.error_extended_information));
            }
        }
    }


}
