/*
 * Drives the gift card application through PBWrapper. Activation, sale, recharge, reversal and
 * card status each start a bridge call that receives a native function pointer. The bridge later
 * reports the outcome by calling InternalTrxEnd through that pointer. That callback reads native
 * structures and raises TrxEndEvent with a GIFTAPP_TRXEND, with a ProductInfoDialog when the
 * operator must decide, or with neither. The start calls only report whether the request was
 * accepted. Each takes the operator code from the shared BrateVel, or -1 when none is set.
 */
using System;

namespace QuaraNor.Gift
{
    internal class AppPosGift : IAppGift
    {
        public event FnTrxEnd TrxEndEvent;

        /// <summary>
        /// Native callback address passed to each GiftApp start call except PrintReceiptCopy.
        /// </summary>
        IntPtr internal_GiftAppTrxEnd_ptr;
        /// <summary>
        /// Holding the delegate in a field keeps it reachable while native code holds the pointer
        /// made from it; a collected delegate would leave that pointer invalid.
        /// </summary>
        PBWrapper.FnPayAppTrxEnd GiftAppTrxEnd_static_pointer;

        BrateVel bratevel;		

        internal AppPosGift(BrateVel bratevel)
        {
            internal_GiftAppTrxEnd_ptr = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate(
                GiftAppTrxEnd_static_pointer= new PBWrapper.FnPayAppTrxEnd(InternalTrxEnd));
            this.bratevel = bratevel;
        }

        public string ConnectionTest()
        {
            string tid = new string(' ', 8);
            // Unlike the fleet class, this call always goes to PBWrapper.
            uint resp = PBWrapper.ConnectionTest((uint)POS_APPS.GIFTAPP, ref tid);
            if (resp != (uint)PB_ERRORCODE.OK)
                throw new PosBridgeException(resp, "ConnectionTest");
            return tid;
        }

        /// <summary>
        /// Przetwarzanie zbiorcze (na jednym wątku) zdarzeń z transakcji. 
        /// Przepisuje dane z inta wutrzenego nad BrateVel do obiektu przekazywanego do 
        /// zdarzenia
        /// </summary>
        /// <param name="trx_status">Stan transakcji</param>
        /// <param name="trx_details_ptr">wskaźnik do danych int nad BrateVel</param>
        private void InternalTrxEnd(uint trx_status, IntPtr trx_details_ptr)
        {
            // With no subscriber, the callback does nothing and does not read the native data.
            if (TrxEndEvent != null)
            {
                try
                {
                    TRX_STATUS trx_status_conv = BrateVel.EnumCast<TRX_STATUS>((int)trx_status);

                    // A zero details pointer raises no event, whatever the status is.
                    if (trx_details_ptr != IntPtr.Zero)
                    {
                        // The native structure is copied into a managed value and then read from
                        // that copy.
                        PBWrapper.PB_GIFTAPP_TRXEND trx_ptr = (PBWrapper.PB_GIFTAPP_TRXEND)System.Runtime.InteropServices.Marshal.PtrToStructure(trx_details_ptr, typeof(PBWrapper.PB_GIFTAPP_TRXEND));
                        // A status asking for an operator decision carries a product_info pointer
                        // instead of transaction data. The dialog built from it gets the decision
                        // id and timeout, and its methods send the answer back to the bridge.
                        if (trx_status_conv == TRX_STATUS.OK_WAIT_FOR_OPERATOR_DECISION)
                        {
                            if (trx_ptr.product_info != IntPtr.Zero)
                            {
                                PBWrapper.PB_GIFTAPP_PRODUCT_INFO d = (PBWrapper.PB_GIFTAPP_PRODUCT_INFO)System.Runtime.InteropServices.Marshal.PtrToStructure(trx_ptr.product_info, typeof(PBWrapper.PB_GIFTAPP_PRODUCT_INFO));

                                // names_count sets how many strings GetManagedStrings reads from
                                // product_names.
                                ProductInfoDialog  dialog = new ProductInfoDialog(d.decision_id, (int)d.decision_timeout)
                                {
                                    dlg_type = BrateVel.EnumCast<DLGTYPE>(d.dlg_type),
                                    amount = (int)d.amount,
                                    max_amount = (int)d.max_amount,
                                    min_amount = (int)d.min_amount,
                                    product_names = PBWrapper.GetManagedStrings(d.product_names, (int)d.names_count)

                                };

                                TrxEndEvent(trx_status_conv, null, dialog);
                                
                            }
                            else
                            {
                                // This exception is caught below and reported through
                                // ThrowInternalError, not to the caller of the start method.
                                throw new ArgumentNullException("Brak danych dla dialogu");
                            }
                                    
                        }
                        else
                        {
                            // When trx_type is 0, the event carries only the status. Otherwise, an
                            // operator_code of -1 becomes null, matching the -1 the start methods
                            // send when BrateVel has no operator code.
                            if (trx_ptr.trx_type != 0)
                            TrxEndEvent(trx_status_conv,
                                new GIFTAPP_TRXEND()
                                {
                                    amount = (int)trx_ptr.amount,
                                    STAN = (int)trx_ptr.STAN,
                                    operator_code = trx_ptr.operator_code == -1 ? null : (int?)trx_ptr.operator_code,
                                    tid = trx_ptr.tid,
                                    trx_datetime = trx_ptr.trx_datetime.ToDateTime(),
                                    trx_type = BrateVel.EnumCast<TRXTYPE>(trx_ptr.trx_type),
                                    pan_number=trx_ptr.pan_number,
                                    receipt_nr=trx_ptr.receipt_nr,
                                    card_balance=(int)trx_ptr.card_balance,
                                    card_expiration_date=trx_ptr.card_expiration_date.ToDateTime()
                                }, null);
                            else
                                TrxEndEvent(trx_status_conv, null, null);
                                      
                        }
                    }
                }
                catch (Exception e)
                {
                    // Errors from conversion or from a subscriber go to BrateVel instead of
                    // propagating into the native caller.
                    bratevel.ThrowInternalError(POS_APPS.GIFTAPP, e);
                }
            }
        }

        /// <summary>
        /// Aktywacja karty GIFT
        /// </summary>
        /// <param name="amount">Kwota aktywowanej karty</param>
        /// <param name="receipt_nr">Numer unikalny operacji</param>
        /// <param name="pan_number">Nr karty GIFT</param>
        /// <param name="flags">Flagi informujące operatora</param>

        public void Activation(int amount, string receipt_nr, string pan_number, APPTRX_FLAGS flags)
        {
            // Returns as soon as the bridge accepts the request. The result arrives later through
            // InternalTrxEnd and TrxEndEvent.
            uint err_code = PBWrapper.GiftAppActivation(internal_GiftAppTrxEnd_ptr, (uint)amount, receipt_nr,  pan_number, (uint)flags, bratevel.operator_code ?? -1);
            if (err_code != (uint)PB_ERRORCODE.OK)
                throw new PosBridgeException(err_code, "GiftAppActivation");
        }

        /// <summary>
        /// Sprzedaż karty GIFT
        /// </summary>
        /// <param name="amount">Kwota sprzedaży karty</param>
        /// <param name="receipt_nr">Identyfikator paragonu/dokumentu finansowego</param>
        /// <param name="pan_number">Nr karty GIFT</param>
        /// <param name="flags">Flagi informujące operatora</param>
        public void Sell(int amount, string receipt_nr, string pan_number, APPTRX_FLAGS flags)
        {
            // Same flow as Activation: acceptance is checked here, and the outcome comes through
            // the callback.
            uint err_code = PBWrapper.GiftAppSell(internal_GiftAppTrxEnd_ptr, (uint)amount, receipt_nr, pan_number, (uint)flags, bratevel.operator_code ?? -1);
            if (err_code != (uint)PB_ERRORCODE.OK)
                throw new PosBridgeException(err_code, "GiftAppSell");
        }

        /// <summary>
        /// Doładowanie karty GIFT
        /// </summary>
        /// <param name="amount">Kwota o jaką ma być doładowana karta</param>
        /// <param name="receipt_nr">Numer unikalny operacji</param>
        /// <param name="pan_number">Nr karty GIFT</param>
        /// <param name="flags">Flagi informujące operatora</param>
        public void Recharge(int amount, string receipt_nr, string pan_number, APPTRX_FLAGS flags)
        {
            // Same flow as Activation, with the recharge amount passed to the bridge.
            uint err_code = PBWrapper.GiftAppRecharge(internal_GiftAppTrxEnd_ptr, (uint)amount, receipt_nr, pan_number, (uint)flags, bratevel.operator_code ?? -1);
            if (err_code != (uint)PB_ERRORCODE.OK)
                throw new PosBridgeException(err_code, "GiftAppRecharge");
        }

        // storno
        /// <summary>
        /// Storno transakcji karty GIFT
        /// </summary>
        /// <param name="pan_number">Nr karty GIFT</param>
        /// <param name="STAN">Numer transakcji STAN podlegającej stornu</param>
        /// <param name="trx_datetime">Data i godzina anulowanej transakcji</param>
        public void Reversal(string pan_number, int STAN,DateTime trx_datetime)
        {
            // The reversed transaction is identified by card, STAN and its original date and time.
            // The date and time are converted to the native SYSTEMTIME layout before the call.
            PBWrapper.SYSTEMTIME SystemTime = new PBWrapper.SYSTEMTIME();
            SystemTime.FromDateTime(trx_datetime);
            uint err_code = PBWrapper.GiftAppReversal(internal_GiftAppTrxEnd_ptr, pan_number, (uint)STAN, SystemTime, bratevel.operator_code ?? -1);
            if (err_code != (uint)PB_ERRORCODE.OK)
                throw new PosBridgeException(err_code, "GiftAppReversal");
        }

        // CardStatus
        /// <summary>
        /// Sprawdzenie stanu karty GIFT
        /// </summary>
        /// <param name="pan_number">Nr karty GIFT</param>
        /// <param name="flags">Flagi</param>
        public void CardStatus(string pan_number, APPTRX_FLAGS flags)
        {
            // Any card data comes back through InternalTrxEnd, not as a return value.
            uint err_code = PBWrapper.GiftAppCardStatus(internal_GiftAppTrxEnd_ptr, pan_number, (uint)flags, bratevel.operator_code ?? -1);
            if (err_code != (uint)PB_ERRORCODE.OK)
                throw new PosBridgeException(err_code, "GiftAppCardStatus");
        }

        /// <summary>
        /// Powtórzenie ostatniego wydruku paragonu
        /// </summary>
        public void PrintReceiptCopy()
        {
            // No callback pointer is passed, so the return code is the only result.
            uint err_code = PBWrapper.GiftAppPrintReceiptCopy();
            if (err_code != (uint)PB_ERRORCODE.OK)
                throw new PosBridgeException(err_code, "GiftAppPrintReceiptCopy");
        }

    }
}
