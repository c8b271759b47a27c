/*
 * Card-payment side of the POS bridge: sale, refund, reversal and end-of-day or report requests go
 * to native PBWrapper calls, and details come back through one native callback. Each of these
 * requests passes the same function pointer, built once in the constructor from InternalTrxEnd,
 * and throws PosBridgeException when the native call does not return OK. The callback copies the
 * native result into PAYAPP_TRXEND or, while an operator currency decision is pending, into a
 * DccDialog, then raises TrxEndEvent. The operator code is read from the shared BrateVel object on
 * each request; null is sent as -1, and -1 received back becomes null again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;

namespace QuaraNor.Payment
{
    #region Struktury danych

    /// <summary>
    /// Managed form of a finished payment transaction, filled by InternalTrxEnd from the native
    /// result. For trx_type 0x48 only amount, operator_code, tid, trx_type and merchant_profile are
    /// taken over, and the card method fields are set to UNDEFINIED; all other fields keep their
    /// defaults.
    /// </summary>
    public struct PAYAPP_TRXEND
    {
        public TRXTYPE trx_type;
        public int amount;                  //kwota transakcji
        public int STAN;
        public string authorization_code;   //kod autoryzacji
        /// <summary>
        /// Null when the native side reported -1.
        /// </summary>
        public int? operator_code;
        public string tid;
        public DateTime? trx_datetime;
        public string masked_pan_number;    //zamaskowany PAN Number karty płatniczej
        /// <summary>
        /// Null when the native cash-back amount was 0.
        /// </summary>
        public int? amount_cb;              //kwota cash&back
        public string card_name;            //nazwa karty płatniczej
        public CARD_HOLDER_AUTH_METHOD card_holder_auth_method;     //jak POS zidentyfikował posiadacza karty
        public CARD_DATA_INPUT_METHOD card_holder_input_method;     //jak POS uzyskał numer karty
        public CARD_HOLDER_AUTH_ENTITY card_holder_auth_entity;     //kto zweryfikał tożsamość posiadacza karty
        public AUTH_MODE auth_mode;
        /// <summary>
        /// Null rather than empty when the native result carried no records. Each entry pairs a tag
        /// with its own copy of the value bytes.
        /// </summary>
        public KeyValuePair<ushort, byte[]>[] additional_trx_data;      //dodatkowe dane specyficzne dla konkretnego typu transakcji i określonego terminala
        public DCC_DATA dcc_data;
        public INSTALLMENT_APPLY installment_apply;
        public APPTRX_FLAGS merchant_profile;

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(@"trx_type:                  {0}
amount:                    {1}
STAN:                      {2}
auth_code:                 {3}
oper_code:                 {4}
TID:                       {5}
trx_datetime:              {6}
masked_pan:                {7}
amount_cb:                 {8}
card_name:                 {9}
card_holder_auth_method    {10}
card_holder_input_method   {11}
card_holder_auth_entity    {12}
auth_mode                  {13}
",
                trx_type,
                amount,
                STAN,
                authorization_code,
                operator_code,
                tid,
                trx_datetime,
                masked_pan_number,
                amount_cb,
                card_name,
                card_holder_auth_method,
                card_holder_input_method,
                card_holder_auth_entity,
                auth_mode);

            // The DCC block is printed only for DCC transactions; otherwise its labels do not
            // appear in the text at all.
            if (dcc_data.is_dcc_transaction)
                sb.Append(dcc_data.ToString());

            // Prints the record count first, using 0 when the array is null, then one line per
            // record. Each line shows the tag as lowercase hex, right-aligned in four columns, and
            // the value as continuous uppercase hex. For example, tag 0x1f with bytes 0A FF gives
            // "  1f:", a tab, then "0AFF".
            sb.AppendFormat("additional_trx_data        [{0}]\n", additional_trx_data == null ? 0 : additional_trx_data.Length);
            if (additional_trx_data != null)
                foreach (KeyValuePair<UInt16, byte[]> adv in additional_trx_data)
                    sb.AppendFormat("\t{0,4:x}:\t{1}\n", adv.Key, BitConverter.ToString(adv.Value).Replace("-", String.Empty));

            // Collects the set profile flags in the fixed order 1 to 4, joined by " + ". For
            // example, flags 1 and 3 give "MERCHANT_PROFILE_1 + MERCHANT_PROFILE_3". When no
            // listed flag is set, the line shows MERCHANT_PROFILE_DEFAULT.
            string profiles_string = string.Empty;
            foreach (APPTRX_FLAGS profile_flag in new APPTRX_FLAGS[] { APPTRX_FLAGS.MERCHANT_PROFILE_1, APPTRX_FLAGS.MERCHANT_PROFILE_2, APPTRX_FLAGS.MERCHANT_PROFILE_3, APPTRX_FLAGS.MERCHANT_PROFILE_4 })
                if (merchant_profile.HasFlag(profile_flag))
                    profiles_string += (profiles_string.Length == 0 ? string.Empty : " + ") + profile_flag.ToString();

            sb.AppendFormat("installment_apply          {0}\nmerchant_profile           {1}\n",
                installment_apply,
                profiles_string.Length == 0 ? "MERCHANT_PROFILE_DEFAULT" : profiles_string);
            return sb.ToString();
        }
    }

    /// <summary>
    /// Currency-conversion details, copied field by field from the native result in InternalTrxEnd.
    /// The same copy goes into PAYAPP_TRXEND and, while an operator decision is pending, into
    /// DccDialog.dcc_details.
    /// </summary>
    public struct DCC_DATA
    {
        public bool is_dcc_transaction;
        public int currency_amount;
        public int decimal_digits;
        public string currency_code;
        public float currency_rate;
        public string fee_description;

        public override string ToString()
        {
            return string.Format(@"dcc_currency_amount:       {0}
dcc_decimal_digits:        {1}
dcc_currency_code:         {2}
dcc_currency_rate:         {3}
dcc_fee_descripion:        {4}
",
            currency_amount,
            decimal_digits,
            currency_code,
            currency_rate,
            fee_description);
        }
    }
    #endregion

    #region Implementacja obsługi dialogu decyzyjnego
    /// <summary>
    /// Pending currency-conversion decision, raised through TrxEndEvent when the native status is
    /// OK_WAIT_FOR_OPERATOR_DECISION. It hands the native decision id and timeout to the base class
    /// and carries the offered DCC details.
    /// </summary>
    public class DccDialog : ADecisionDialog
    {
        public DCC_DATA dcc_details;

        internal DccDialog(uint dialog_id, int timeout) : base(dialog_id, timeout) { }

        protected override void SendAnswer(int answer, params object[] parameters)
        {
            // Returns the operator answer for this dialog_id to the native side; a non-OK status
            // becomes a PosBridgeException.
            uint ret_code = PBWrapper.PayAppDccDecision(dialog_id, answer);
            if (ret_code != (uint)TRX_STATUS.OK)
                throw new PosBridgeException(ret_code, "PayAppDccDecision");
        }

        public override string ToString()
        {
            // decision_timeout comes from the base class, and dcc_details is appended through its
            // own multi-line ToString.
            return string.Format(@"dcc_decision_timeout:      {0}
{1}",
                decision_timeout,
                dcc_details);
        }
    }
    #endregion

    /// <summary>
    /// Built with the BrateVel object whose operator_code is read again on every request, so an
    /// operator change there applies from the next call on.
    /// </summary>
    class AppPosPayment : IAppPayment
    {
        #region IAppPayment Members
        public event FnTrxEnd TrxEndEvent;

        /// <summary>
        /// Function pointer passed to every transaction or report request as the completion
        /// callback.
        /// </summary>
        private IntPtr internal_PayAppTrxEnd_ptr;
        /// <summary>
        /// Keeps the delegate behind internal_PayAppTrxEnd_ptr referenced for the life of this
        /// object. A pointer from Marshal.GetFunctionPointerForDelegate does not keep its delegate
        /// alive, and once the delegate was collected the native side would call into freed code.
        /// </summary>
        private PBWrapper.FnPayAppTrxEnd PayAppTrxEnd_static_pointer;
        private BrateVel bratevel;

        internal AppPosPayment(BrateVel bratevel)
        {
            // stwórz i zapisz delegata wewnętrznej metody obsługi transakcji
            internal_PayAppTrxEnd_ptr = Marshal.GetFunctionPointerForDelegate(PayAppTrxEnd_static_pointer = new PBWrapper.FnPayAppTrxEnd(InternalTrxEnd));
            this.bratevel = bratevel;
        }

        public string ConnectionTest()
        {
            string test_string = new string(' ', 8);
            // The native call fills the 8-space buffer passed by ref. The first argument is 1 here
            // and 0 in the management version.
            uint ret_code = PBWrapper.ConnectionTest(1, ref test_string);
            if (ret_code != (uint)TRX_STATUS.OK)
                throw new PosBridgeException(ret_code, "ConnectionTest");
            return test_string;
        }

        public void Sell(int amount, int? cb_amount, string payment_title, APPTRX_FLAGS flags)
        {
            // A null cash-back amount is sent as 0 and a null operator code as -1. Amounts go to
            // the native side as uint. The transaction details are delivered to InternalTrxEnd
            // through the pointer passed first, not through this return code.
            uint ret_code = PBWrapper.PayAppSell(internal_PayAppTrxEnd_ptr, (uint)amount, (uint)(cb_amount ?? 0), payment_title, (uint)flags, bratevel.operator_code ?? -1);
            if (ret_code != (uint)TRX_STATUS.OK)
                throw new PosBridgeException(ret_code, "PayAppSell");
        }

        public void Refund(int amount, APPTRX_FLAGS flags)
        {
            uint ret_code = PBWrapper.PayAppRefund(internal_PayAppTrxEnd_ptr, (uint)amount, (uint)flags, bratevel.operator_code ?? -1);
            if (ret_code != (uint)TRX_STATUS.OK)
                throw new PosBridgeException(ret_code, "PayAppRefund");
        }

        public void Reversal(int amount, int STAN, APPTRX_FLAGS flags)
        {
            // The STAN argument is cast to uint just like the amount, with the same callback
            // pointer and operator code as the other requests.
            uint ret_code = PBWrapper.PayAppReversal(internal_PayAppTrxEnd_ptr, (uint)amount, (uint)STAN, (uint)flags, bratevel.operator_code ?? -1);
            if (ret_code != (uint)TRX_STATUS.OK)
                throw new PosBridgeException(ret_code, "PayAppReversal");
        }

        public void EodReportRequest()
        {
            // Each overload without flags calls the plain native entry point, and each overload
            // with flags calls the Ex variant, which takes the flags after the operator code. Both
            // forms pass the same callback pointer.
            uint ret_code = PBWrapper.PayAppEodReportRequest(internal_PayAppTrxEnd_ptr, bratevel.operator_code ?? -1);
            if (ret_code != (uint)TRX_STATUS.OK)
                throw new PosBridgeException(ret_code, "PayAppEodReportRequest");
        }
        public void EodReportRequest(APPTRX_FLAGS flags)
        {
            uint ret_code = PBWrapper.PayAppEodReportRequestEx(internal_PayAppTrxEnd_ptr, bratevel.operator_code ?? -1, (uint)flags);
            if (ret_code != (uint)TRX_STATUS.OK)
                throw new PosBridgeException(ret_code, "PayAppEodReportRequest(Ex)");
        }
        public void EodRequest()
        {
            uint ret_code = PBWrapper.PayAppEodRequest(internal_PayAppTrxEnd_ptr, bratevel.operator_code ?? -1);
            if (ret_code != (uint)TRX_STATUS.OK)
                throw new PosBridgeException(ret_code, "PayAppEodRequest");
        }
        public void EodRequest(APPTRX_FLAGS flags)
        {
            uint ret_code = PBWrapper.PayAppEodRequestEx(internal_PayAppTrxEnd_ptr, bratevel.operator_code ?? -1, (uint)flags);
            if (ret_code != (uint)TRX_STATUS.OK)
                throw new PosBridgeException(ret_code, "PayAppEodRequest(Ex)");
        }

        public void PosReportRequest(bool eod_report, ref uint records_count)
        {
            // records_count goes to the native call by ref, so any value written there is visible
            // to the caller after return.
            uint ret_code = PBWrapper.PayAppPosReportRequest(internal_PayAppTrxEnd_ptr, eod_report, ref records_count, bratevel.operator_code ?? -1);
            if (ret_code != (uint)TRX_STATUS.OK)
                throw new PosBridgeException(ret_code, "PayAppPosReportRequest");
        }

        public void PosReportRequest(bool eod_report, ref uint records_count, APPTRX_FLAGS flags)
        {
            uint ret_code = PBWrapper.PayAppPosReportRequestEx(internal_PayAppTrxEnd_ptr, eod_report, ref records_count, bratevel.operator_code ?? -1, (uint)flags);
            if (ret_code != (uint)TRX_STATUS.OK)
                throw new PosBridgeException(ret_code, "PayAppPosReportRequest(Ex)");
        }
        #endregion

        /// <summary>
        /// Native completion callback. With no TrxEndEvent subscriber it returns at once, without
        /// reading the status or the details.
        /// </summary>
        private void InternalTrxEnd(uint trx_status, IntPtr trx_details_ptr)
        {
            if (TrxEndEvent != null)
            {
                try
                {
                    // The raw status is converted once up front, so every branch below reports the
                    // same TRX_STATUS.
                    TRX_STATUS ret_code = BrateVel.EnumCast<TRX_STATUS>((int)trx_status);
                    if (trx_details_ptr != IntPtr.Zero)
                    {
                        // Copies the native structure into a managed one before any field is read.
                        // The DCC data is converted first because both the decision branch and the
                        // full result use it.
                        PBWrapper.PB_PAYAPP_TRXEND trx_details = (PBWrapper.PB_PAYAPP_TRXEND)Marshal.PtrToStructure(trx_details_ptr, typeof(PBWrapper.PB_PAYAPP_TRXEND));
                        DCC_DATA dcc_data = new DCC_DATA()
                        {
                            is_dcc_transaction = trx_details.dcc_data.is_dcc_transaction,
                            currency_amount = (int)trx_details.dcc_data.currency_amount,
                            decimal_digits = (int)trx_details.dcc_data.decimal_digits,
                            currency_code = trx_details.dcc_data.currency_code,
                            currency_rate = trx_details.dcc_data.currency_rate,
                            fee_description = trx_details.dcc_data.fee_description
                        };

                        // While the operator decision is pending, subscribers get the status and a
                        // DccDialog, with no transaction record. The method returns before reading
                        // the additional data.
                        if (ret_code == TRX_STATUS.OK_WAIT_FOR_OPERATOR_DECISION)    //Oczekiwanie na decyzję zaptrzebrzania
                        {
                            TrxEndEvent(ret_code, null, new DccDialog(trx_details.dcc_data.decision_id, (int)trx_details.dcc_data.decision_timeout) { dcc_details = dcc_data });
                            return;
                        }
                        else
                        {
                            List<KeyValuePair<UInt16, byte[]>> additional_data = new List<KeyValuePair<ushort, byte[]>>();
                            for (int i = 0; i < trx_details.additional_data_count; i++)
                            {
                                // additional_data points to a native array of entries, and entry i
                                // is read at the base address plus i times the entry size. For
                                // example, with an entry size of 16, the third entry (i = 2)
                                // starts 32 bytes in.
                                PBWrapper.PB_PAYAPP_ADDITIONAL_DATA addon = (PBWrapper.PB_PAYAPP_ADDITIONAL_DATA)Marshal.PtrToStructure(new IntPtr(trx_details.additional_data.ToInt64() + i * Marshal.SizeOf(typeof(PBWrapper.PB_PAYAPP_ADDITIONAL_DATA))), typeof(PBWrapper.PB_PAYAPP_ADDITIONAL_DATA));
                                // Each value is copied into a managed array of addon.length bytes,
                                // so the records hold their own bytes rather than native pointers.
                                byte[] data = new byte[addon.length];
                                Marshal.Copy(addon.value, data, 0, addon.length);
                                additional_data.Add(new KeyValuePair<ushort, byte[]>(addon.tag, data));
                            }
                            
                            // Writes the native structure's text form to the console for each
                            // result that reaches this point.
                            Console.WriteLine(trx_details.ToString());

                            // Results with trx_type 0x48 get a reduced record: STAN, date, card
                            // data, cash-back, additional data and DCC data are not taken over,
                            // and the card method fields are set to UNDEFINIED.
                            if (trx_details.trx_type == 0x48)
                            {
                                TrxEndEvent(ret_code, new PAYAPP_TRXEND()
                                {
                                    amount = (int)trx_details.amount,
                                    operator_code = trx_details.operator_code == -1 ? null : (int?)trx_details.operator_code,
                                    tid = trx_details.tid,
                                    trx_type = BrateVel.EnumCast<TRXTYPE>(trx_details.trx_type),
                                    card_holder_auth_method = CARD_HOLDER_AUTH_METHOD.UNDEFINIED,
                                    card_holder_input_method = CARD_DATA_INPUT_METHOD.UNDEFINIED,
                                    card_holder_auth_entity = CARD_HOLDER_AUTH_ENTITY.UNDEFINIED,
                                    auth_mode = AUTH_MODE.UNDEFINIED,
                                    merchant_profile = BrateVel.EnumCast<APPTRX_FLAGS>((int)trx_details.merchant_profile)
                                }, null);
                            }
                            else
                            {
                                // In the full record, operator code -1 becomes null, cash-back 0
                                // becomes null and an empty additional-data list becomes null.
                                // This mirrors the request methods, which send null values as -1
                                // and 0.
                                TrxEndEvent(ret_code, new PAYAPP_TRXEND()
                                {
                                    amount = (int)trx_details.amount,
                                    authorization_code = trx_details.authorization_code,
                                    masked_pan_number = trx_details.masked_pan_number,
                                    operator_code = trx_details.operator_code == -1 ? null : (int?)trx_details.operator_code,
                                    STAN = (int)trx_details.STAN,
                                    tid = trx_details.tid,
                                    trx_datetime = trx_details.trx_datetime.ToDateTime(),
                                    trx_type = BrateVel.EnumCast<TRXTYPE>(trx_details.trx_type),
                                    amount_cb = trx_details.amount_cb == 0 ? null : (int?)trx_details.amount_cb,
                                    card_name = trx_details.card_name,
                                    card_holder_auth_method = BrateVel.EnumCast<CARD_HOLDER_AUTH_METHOD>(trx_details.card_holder_auth_method),
                                    card_holder_input_method = BrateVel.EnumCast<CARD_DATA_INPUT_METHOD>(trx_details.card_holder_input_method),
                                    card_holder_auth_entity = BrateVel.EnumCast<CARD_HOLDER_AUTH_ENTITY>(trx_details.card_holder_auth_entity),
                                    auth_mode = BrateVel.EnumCast<AUTH_MODE>(trx_details.auth_mode),
                                    additional_trx_data = additional_data.Count > 0 ? additional_data.ToArray() : null,
                                    dcc_data = dcc_data,
                                    installment_apply = BrateVel.EnumCast<INSTALLMENT_APPLY>(trx_details.installment_apply),
                                    merchant_profile = BrateVel.EnumCast<APPTRX_FLAGS>((int)trx_details.merchant_profile)
                                }, null);
                            }
                        }
                    }
                    else
                    {
                        // Without a details pointer, subscribers get only the status, with both
                        // the transaction and the dialog null.
                        TrxEndEvent(ret_code, null, null);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while converting the result, or thrown by a subscriber, is
                    // caught here and handed to ThrowInternalError tagged with POS_APPS.PAYOPT.
                    bratevel.ThrowInternalError(POS_APPS.PAYOPT, ex);
                }
            }
        }
    }
}
