/*
 * Wraps the native PosBridge library calls declared in PBWrapper in an object whose constructor
 * initializes the library and whose Dispose closes it, turning non-OK result codes into
 * PosBridgeException. The constructor stores two wrapper delegates that the native side calls
 * back: one for progress messages, forwarded to ProccessInfo subscribers, and one for transaction
 * completion, which every PayApp* request passes in. PayAppInternalTrxEnd copies the native result
 * structure and its additional-data array into a managed PAYAPP_TRXEND, checking each code with
 * EnumCast, then raises PayAppTrxEnd. Subscribers should be attached before a PayApp* call,
 * because a completion that arrives with no subscriber is dropped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Threading;

namespace PosBridgeProxy
{
  /// <summary>
  /// klasa otaczajaca biblioteke PosBridge.dll, miedzy innymi zamienie kodyto int
  /// a zdefiniowane enumeratory
  /// </summary>
  class PosBridge : IDisposable
  {
    #region  [ typy definiowane w programie ]
    /// <summary>
    /// identyfikator aplikacji POS
    /// </summary>
    public enum POS_APPS : int
    {
      /// <summary>
      /// Values match PBWrapper's private PB_POS_APPS one for one, so a uint application id from
      /// the native callback converts by number.
      /// </summary>
      PAYOPT = 1,
      UTAOPT = 2,
      EVOPT = 4,
      BILLOPT = 5,
      DEVSRV = 6,
      LOYOPT = 7,
      BILLBB = 8,
      COUPAPP = 9,
      GIFTAPP = 10
    }

    /// <summary>Typ transakcji</summary>
    public enum TRXTYPE : int
    {
      SELL = 1,
      REVERSAL = 2,
      REFUND = 3,
      CASH = 4,
      PREAUTH = 5,
      PREAUTH_COMPLETION = 6,
      SELL_CB = 8,
      READ_CARD_DATA = 60,
      EOD_REPORT = 70,
      TRX_REPORT = 71
    }

    /// <summary>status zakonczenia transakcji</summary>
    public enum TRX_STATUS : int
    {
      /// <summary>
      /// Only listed codes pass EnumCast; a completion status not listed here makes
      /// PayAppInternalTrxEnd report an error through ProccessInfo instead of raising PayAppTrxEnd.
      /// </summary>
      OK = 0,
      OK_WAIT_FOR_CONFIRM = 1,

      REJECTED_BY_HOST = 16,
      REJECTED_INCORRECT_DATA = 17,
      REJECTED_UNSPECIFIED_REASON = 18,
      REJECTED_LAST_TRX_UNAPPROVED = 19,
      REJECTED_CB_UNSUPPORTED = 20,
      REJECTED_INSUFFICIENT_PARAMS = 21,
      REJECTED_INCORRECT_PAYMENT_TYPE = 22,
      REJECTED_UNSUCCESFUL_PAYMENT = 23,

      UNSUFFIFCIENT_FUNDS = 24,
      CARD_EXPIRED = 25,

      CARD_ERROR = 32,
      PIN_UNAUTHORIZED = 33,
      CARD_UNSUPPORTED = 34,
      NO_PAPER_IN_PRINTER = 35,
      CANCELLED_BY_USER = 64,
      EOD_REPORT_DOES_NOT_FETCHED = 66,

      TIMEOUT = 65,

      UNDEFINIED = 128,
      GENERAL_ERROR = 129
    }

    /// <summary>flagi transakcji sterujace operacjami po stronie urzadzenia</summary>
    [Flags]
    public enum APPTRX_FLAGS : int
    {
      /// <summary>domyslny tryb wywolania</summary>
      DEAFULT = 32768,

      /// <summary>brak flag</summary>
      NONE = 0,

      /// <summary>zadanie karty bezstykowej</summary>
      CONTACLESS_CARD_REQUEST = 1,

      /// <summary>wynikiem operacji zakonczonych sukcesem sa dodatkowe dane EMV</summary>
      EMV_ADDITIONAL_DATA = 2,
      
      /// <summary>flaga zapobiegajaca zmianie kwoty</summary>
      AMOUNT_EDIT_DISABLE = 32768,

      /// <summary>wstrzymanie wydruku</summary>
      EV_HOLD_PRINTING = 4,

      /// <summary>zwracanie kodow zdarzen</summary>
      EV_RETURN_CODE = 8,

      /// <summary>tryb cichy</summary>
      SILENT_MODE = 0x0010
    }

    /// <summary>autoryzacja posiadacza karty</summary>
    public enum CARD_HOLDER_AUTH_METHOD
    {
      /// <summary>
      /// -1 is a listed value, so a native -1 converts to UNDEFINIED rather than failing EnumCast;
      /// the same holds for the other three card enums below.
      /// </summary>
      UNDEFINIED = -1,
      NOT_AUTHENTICATED = 0,
      PIN = 1,
      MANUAL_SIGNATURE = 5
    }

    /// <summary>sposob wprowadzenia danych karty</summary>
    public enum CARD_DATA_INPUT_METHOD
    {
      UNDEFINIED = -1,
      MAGNETIC_STRIPE = 2,
      ICC = 5,
      MANUAL_ENTRY = 6,
      CONTACTLESS_ICC = 7,
      CONTACTLESS_MAG_STRIPE = 8
    }

    /// <summary>jednostka autoryzujaca</summary>
    public enum  CARD_HOLDER_AUTH_ENTITY
    {
      UNDEFINIED = -1,
      NOT_AUTHENTICATED = 0,
      ICC = 1,
      AUTHORISING_AGENT = 3,
      MERCHANT = 4,
      OTHER = 5
    }

    /// <summary>autoryzacja zapłaty</summary>
    public enum AUTH_MODE
    {
      UNDEFINIED = -1,
      ONLINE = 1,
      OFFLINE = 3,
      REFERRAL = 4
    }

    /// <summary>struktura wyniku zakonczenia transakcji przez POS</summary>
    public struct PAYAPP_TRXEND
    {
      /// <summary>
      /// Managed copy of PBWrapper.PB_PAYAPP_TRXEND: unsigned amounts become int, operator_code and
      /// amount_cb become null for the native markers -1 and 0, and the timestamp keeps only whole
      /// seconds.
      /// </summary>
      public TRXTYPE trx_type;
      public int amount;
      public int STAN;
      public string authorization_code;
      public int? operator_code;
      public string tid;
      public DateTime trx_datetime;
      public string masked_pan_number;
      public int? amount_cb;
      public string card_name;
      public CARD_HOLDER_AUTH_METHOD card_holder_auth_method;
      public CARD_DATA_INPUT_METHOD card_holder_input_method;
      public CARD_HOLDER_AUTH_ENTITY card_holder_auth_entity;
      public AUTH_MODE auth_mode;
      /// <summary>
      /// Tag and raw bytes of each additional-data entry in native order; null rather than empty
      /// when the native count is zero.
      /// </summary>
      public KeyValuePair<ushort, byte[]>[] additional_trx_data;

      public override string ToString()
      {
        StringBuilder sb = new StringBuilder();
        // Positional arguments {0} to {14} must stay in the same order as the labels; the last one
        // prints the entry count, or 0 when additional_trx_data is null.
        sb.AppendFormat("trx_type:                  {0}\n" +
                        "amount:                    {1}\n" +
                        "STAN:                      {2}\n" +
                        "auth_code:                 {3}\n" +
                        "oper_code:                 {4}\n" +
                        "TID:                       {5}\n" +
                        "trx_datetime:              {6}\n" +
                        "masked_pan:                {7}\n" +
                        "amount_cb:                 {8}\n" +
                        "card_name:                 {9}\n" +
                        "card_holder_auth_method    {10}\n" +
                        "card_holder_input_method   {11}\n" +
                        "card_holder_auth_entity    {12}\n" +
                        "auth_mode                  {13}\n" +
                        "additional_trx_data        [{14}]\n",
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
                        auth_mode,
                        additional_trx_data != null ? additional_trx_data.Length : 0);
        if (additional_trx_data != null)
        {
          foreach (KeyValuePair<ushort, byte[]> kv in additional_trx_data)
          {
            // Tag is written as lowercase hex right-aligned in four characters and the value as
            // uppercase hex with the dashes removed, e.g. tag 26 with bytes 01 AB gives a tab, "
            // 1a:", a tab and "01AB".
            sb.AppendFormat("\t{0,4:x}:\t{1}\n", kv.Key, BitConverter.ToString(kv.Value).Replace("-", String.Empty));
          }
        }
        return sb.ToString();
      }
    }
    #endregion

    #region  [ delegaty ]
    #region  [ Initialization - FnAppsProcessInfo ]

    /// <summary>
    /// Managed form of PBWrapper.FnAppsProcessInfo with the application id converted to POS_APPS;
    /// phase_id -1 is also used by PayAppInternalTrxEnd to report its own errors.
    /// </summary>
    public delegate void FnAppsProcessInfo(POS_APPS application, int phase_id, string phase_description);

    #endregion

    #region  [ PayAppTrxEnd - FnPayAppTrxEnd ]
    /// <summary>delegat wywoływany po zakończeniu przez POSa procesowania transakji.</summary>
    public delegate void FnPayAppTrxEnd(TRX_STATUS trx_status, PAYAPP_TRXEND? trx_details);
    #endregion
    #endregion

    #region [ zdarzenia ]
    /// <summary>
    /// Subscribers of ProccessInfo; null when there are none, in which case native progress
    /// messages are dropped.
    /// </summary>
    private FnAppsProcessInfo _FnAppsProcessInfo;
    /// <summary>
    /// Native-facing delegates are held in fields for the object's lifetime so the garbage
    /// collector cannot collect them while PosBridge.dll still holds their function pointers.
    /// </summary>
    private PBWrapper.FnAppsProcessInfo _FnAppsProcessInfo_w;

    /// <summary>
    /// Kept only to answer the TID property; ConnectionTest does not update it.
    /// </summary>
    private string tid;
    /// <summary>
    /// Subscribers of PayAppTrxEnd, read by PayAppInternalTrxEnd at callback time.
    /// </summary>
    private FnPayAppTrxEnd _FnPayAppTrxEnd;
    private PBWrapper.FnPayAppTrxEnd _FnPayAppTrxEnd_w;
    #endregion

    #region  [ konstruktor ]
    public PosBridge(string storage_path, string connection_params, string tid, int transmission_timeout, bool loging_to_file, int report_data_cleaning_depth)
    {
      //### przypisaj delegaty do zmiennych, zeby nie mogly zostac odswiezone

      _FnPayAppTrxEnd_w = new PBWrapper.FnPayAppTrxEnd(this.PayAppInternalTrxEnd);
      _FnAppsProcessInfo_w = new PBWrapper.FnAppsProcessInfo(this.internal_ProccessInfoFn);

      this.tid = tid;
      // Both wrapper delegates must exist before this call because the library receives the
      // progress callback here; the logging flag goes over as 1 or 0, and the int timeout and
      // depth are cast to uint.
      uint res = PBWrapper.Initialization(storage_path, connection_params, tid, _FnAppsProcessInfo_w, (uint)transmission_timeout, loging_to_file ? (int)1 : (int)0, (uint)report_data_cleaning_depth);
      // Any non-OK result throws from the constructor, so no object is returned and no Dispose
      // runs for that attempt.
      if (res != (uint)PosBridgeException.FN_RES.OK) throw new PosBridgeException(res, "Initialization");
    }
    #endregion

    #region  [ procedury + zdarzenia + funkcje obslugujace zdarzenia ]
    /// <summary>
    /// Native progress callback; the raw id goes through EnumCast, so an application number not in
    /// POS_APPS throws here, inside the call from native code, and never reaches subscribers.
    /// </summary>
    private void internal_ProccessInfoFn(uint app, uint phase_id, string phase_description)
    {
      if (_FnAppsProcessInfo != null) _FnAppsProcessInfo(EnumCast<POS_APPS>((int)app), (int)phase_id, phase_description);
    }

    /// <summary>zdarzenie informujące o aktualnie prowadzonym procesie</summary>
    public event FnAppsProcessInfo ProccessInfo
    {
      // Lock-free subscribe: builds the combined delegate from a snapshot and stores it with
      // CompareExchange only if the field still holds that snapshot, otherwise retries with the
      // value another thread stored.
      add
      {
        FnAppsProcessInfo tmp_AppsProcessInfo_delegate = _FnAppsProcessInfo;
        FnAppsProcessInfo sent_Delegate, og_AppsProcessInfo;
        do
        {
          og_AppsProcessInfo = tmp_AppsProcessInfo_delegate;
          sent_Delegate = (FnAppsProcessInfo)Delegate.Combine(og_AppsProcessInfo, value);
          tmp_AppsProcessInfo_delegate = Interlocked.CompareExchange<FnAppsProcessInfo>(ref _FnAppsProcessInfo, sent_Delegate, og_AppsProcessInfo);
        } while (tmp_AppsProcessInfo_delegate != og_AppsProcessInfo);
      }
      // Same retry loop with Delegate.Remove; removing a handler that is not subscribed leaves the
      // field unchanged and ends after one pass.
      remove
      {
        FnAppsProcessInfo tmp_AppsProcessInfo_delegate = _FnAppsProcessInfo;
        FnAppsProcessInfo sent_Delegate, og_AppsProcessInfo;
        do
        {
          og_AppsProcessInfo = tmp_AppsProcessInfo_delegate;
          sent_Delegate = (FnAppsProcessInfo)Delegate.Remove(og_AppsProcessInfo, value);
          tmp_AppsProcessInfo_delegate = Interlocked.CompareExchange<FnAppsProcessInfo>(ref _FnAppsProcessInfo, sent_Delegate, og_AppsProcessInfo);
        } while (tmp_AppsProcessInfo_delegate != og_AppsProcessInfo);
      }
    }

    private event PBWrapper.FnAppsProcessInfo internal_ProccessInfo
    {
      add
      {
        PBWrapper.FnAppsProcessInfo tmp_AppsProcessInfo_delegate = _FnAppsProcessInfo_w;
        PBWrapper.FnAppsProcessInfo sent_Delegate, og_AppsProcessInfo;
        do
        {
          og_AppsProcessInfo = tmp_AppsProcessInfo_delegate;
          sent_Delegate = (PBWrapper.FnAppsProcessInfo)Delegate.Combine(og_AppsProcessInfo, value);
          tmp_AppsProcessInfo_delegate = Interlocked.CompareExchange<PBWrapper.FnAppsProcessInfo>(ref _FnAppsProcessInfo_w, sent_Delegate, og_AppsProcessInfo);
        } while (tmp_AppsProcessInfo_delegate != og_AppsProcessInfo);
      }
      remove
      {
        PBWrapper.FnAppsProcessInfo tmp_AppsProcessInfo_delegate = _FnAppsProcessInfo_w;
        PBWrapper.FnAppsProcessInfo sent_Delegate, og_AppsProcessInfo;
        do
        {
          og_AppsProcessInfo = tmp_AppsProcessInfo_delegate;
          sent_Delegate = (PBWrapper.FnAppsProcessInfo)Delegate.Remove(og_AppsProcessInfo, value);
          tmp_AppsProcessInfo_delegate = Interlocked.CompareExchange<PBWrapper.FnAppsProcessInfo>(ref _FnAppsProcessInfo_w, sent_Delegate, og_AppsProcessInfo);
        } while (tmp_AppsProcessInfo_delegate != og_AppsProcessInfo);
      }
    }

    /// <summary>procedura wymaszane wywolanie synchronizujace stan biblioteki z POSem</summary>
    public void Synchronize()
    {
      // Throws for any result other than OK, with "Synchronize" as the procedure name in the
      // exception message.
      uint res = PBWrapper.Synchronize();
      if (res != (uint)PosBridgeException.FN_RES.OK) throw new PosBridgeException(res, "Synchronize");
    }

    /// <summary>zamyka interfejs biblioteki</summary>
    public void Dispose()
    {
      // NOINIT is accepted as well as OK, so disposing while the library reports itself
      // uninitialized does not throw.
      uint res = PBWrapper.Close();
      if (res != (uint)PosBridgeException.FN_RES.OK & res != (uint)PosBridgeException.FN_RES.NOINIT) throw new PosBridgeException(res, "Close");
    }

    #region  [ Procedury poza interfejsem ]
    public void ConnectionTest(POS_APPS application, out string tid)
    {
      // The 8-space buffer is passed by reference as a VB-style string so the native side can
      // write the terminal id into it, and its final content is returned through tid.
      tid = new string(' ', 8);
      uint res = PBWrapper.ConnectionTest((uint)application, ref tid);
      if (res != (uint)PosBridgeException.FN_RES.OK) throw new PosBridgeException(res, "ConnectionTest");
    }

    /// <summary>
    /// Same test without the id: a null string is passed by reference and whatever comes back is
    /// discarded; only the result code is checked.
    /// </summary>
    public void ConnectionTest(POS_APPS application)
    {
      string _tid = null;
      uint res = PBWrapper.ConnectionTest((uint)application, ref _tid);
      if (res != (uint)PosBridgeException.FN_RES.OK) throw new PosBridgeException(res, "ConnectionTest");
    }
    #endregion

    #region  [ wlasciwosci ]
    /// <summary>
    /// Returns the tid given to the constructor, not a value read back from the terminal.
    /// </summary>
    public string TID
    {
      get
      {
        return tid;
      }
    }
    #endregion

    #region  [ PayAppTrxEnd ]
    #region  [ zdarzenia ]
    /// <summary>zdarzenie wywołane po zakonczeniu przez POSa procesowania transakji.</summary>
    public event FnPayAppTrxEnd PayAppTrxEnd
    {
      // Same lock-free CompareExchange retry loop as ProccessInfo, here over _FnPayAppTrxEnd.
      add
      {
        FnPayAppTrxEnd tmp_PayAppTrxEnd_delegate = _FnPayAppTrxEnd;
        FnPayAppTrxEnd sent_Delegate, og_PayAppTrxEnd;
        do
        {
          og_PayAppTrxEnd = tmp_PayAppTrxEnd_delegate;
          sent_Delegate = (FnPayAppTrxEnd)Delegate.Combine(og_PayAppTrxEnd, value);
          tmp_PayAppTrxEnd_delegate = Interlocked.CompareExchange<FnPayAppTrxEnd>(ref _FnPayAppTrxEnd, sent_Delegate, og_PayAppTrxEnd);
        } while (tmp_PayAppTrxEnd_delegate != og_PayAppTrxEnd);
      }
      remove
      {
        FnPayAppTrxEnd tmp_PayAppTrxEnd_delegate = _FnPayAppTrxEnd;
        FnPayAppTrxEnd sent_Delegate, og_PayAppTrxEnd;
        do
        {
          og_PayAppTrxEnd = tmp_PayAppTrxEnd_delegate;
          sent_Delegate = (FnPayAppTrxEnd)Delegate.Remove(og_PayAppTrxEnd, value);
          tmp_PayAppTrxEnd_delegate = Interlocked.CompareExchange<FnPayAppTrxEnd>(ref _FnPayAppTrxEnd, sent_Delegate, og_PayAppTrxEnd);
        } while (tmp_PayAppTrxEnd_delegate != og_PayAppTrxEnd);
      }
    }

    private event PBWrapper.FnPayAppTrxEnd internal_PayAppTrxEnd
    {
      add
      {
        PBWrapper.FnPayAppTrxEnd tmp_PayAppTrxEnd_delegate = _FnPayAppTrxEnd_w;
        PBWrapper.FnPayAppTrxEnd sent_Delegate, og_PayAppTrxEnd;
        do
        {
          og_PayAppTrxEnd = tmp_PayAppTrxEnd_delegate;
          sent_Delegate = (PBWrapper.FnPayAppTrxEnd)Delegate.Combine(og_PayAppTrxEnd, value);
          tmp_PayAppTrxEnd_delegate = Interlocked.CompareExchange<PBWrapper.FnPayAppTrxEnd>(ref _FnPayAppTrxEnd_w, sent_Delegate, og_PayAppTrxEnd);
        } while (tmp_PayAppTrxEnd_delegate != og_PayAppTrxEnd);
      }
      remove
      {
        PBWrapper.FnPayAppTrxEnd tmp_PayAppTrxEnd_delegate = _FnPayAppTrxEnd_w;
        PBWrapper.FnPayAppTrxEnd sent_Delegate, og_PayAppTrxEnd;
        do
        {
          og_PayAppTrxEnd = tmp_PayAppTrxEnd_delegate;
          sent_Delegate = (PBWrapper.FnPayAppTrxEnd)Delegate.Remove(og_PayAppTrxEnd, value);
          tmp_PayAppTrxEnd_delegate = Interlocked.CompareExchange<PBWrapper.FnPayAppTrxEnd>(ref _FnPayAppTrxEnd_w, sent_Delegate, og_PayAppTrxEnd);
        } while (tmp_PayAppTrxEnd_delegate != og_PayAppTrxEnd);
      }
    }

    #endregion

    #region  [ PayAppTrxEnd - procedury ]
    /// <summary>konwerter wartosci do enumaratorów definiowanych w programie</summary>
    /// <remarks>procedau rzyjmuje dowolny typ jako wynikowy enumaratro!!!</remarks>
    /// <typeparam name="T"></typeparam>
    /// <param name="val"></param>
    /// <returns></returns>
    private T EnumCast<T>(int val)
    {
      // Rejects any number not declared in T, e.g. EnumCast<AUTH_MODE>(2) throws because AUTH_MODE
      // lists only -1, 1, 3 and 4; T must be an enum type or Enum.IsDefined itself throws.
      if (!Enum.IsDefined(typeof(T), val)) throw new Exception(String.Format("Nieprawidłowa wartość [{0}] przy próbie rzutowania na typ [{1}]", val, typeof(T).Name));
      // Boxing the int and unboxing as T works because each target enum here has int as its
      // underlying type.
      return (T)(object)val;
    }

    /// <summary>procedura SELL rozpoczyna operację sprzedaży zgodną z kontraktem sprzedaży dla POSów z kategorii Payment POS</summary>
    /// <param name="amount">wartość transakcji SELL</param>
    /// <param name="cb_amount">dodatkowa wartość cachback dla transakcji SELL_CB</param>
    /// <param name="payment_title">tytuł płatności</param>
    /// <param name="flags">flagi sterujące przepływem obsługi transakcji</param>
    /// <param name="operator_code">kod operatora</param>
    public void PayAppSell(int amount, int? cb_amount, string payment_title, APPTRX_FLAGS flags, int? operator_code)
    {
      // A missing cashback goes over as 0 and a missing operator as -1, the same markers
      // PayAppInternalTrxEnd turns back into null; flags go as their bits, e.g.
      // CONTACLESS_CARD_REQUEST | EMV_ADDITIONAL_DATA as 3. The call only starts the sale; the
      // outcome arrives later through PayAppTrxEnd.
      uint res = PBWrapper.PayAppSell(_FnPayAppTrxEnd_w, (uint)amount, (uint)(cb_amount ?? 0), payment_title, (uint)flags, operator_code ?? (int)-1);
      if (res != (uint)PosBridgeException.FN_RES.OK) throw new PosBridgeException(res, "PayAppSell");
    }

    /// <summary>procedura REFUND rozpoczyna operację zwrotu zgodną z kontraktem sprzedaży dla POSów z kategorii Payment POS</summary>
    /// <param name="amount">wartość transakcji REFUND</param>
    /// <param name="flags">flagi sterujące przepływem obsługi transakcji</param>
    /// <param name="operator_code">kod operatora</param>
    public void PayAppRefund(int amount, APPTRX_FLAGS flags, int? operator_code)
    {
      // Same start-then-callback pattern as PayAppSell, without cashback or payment title.
      uint res = PBWrapper.PayAppRefund(_FnPayAppTrxEnd_w, (uint)amount, (uint)flags, operator_code ?? (int)-1);
      if (res != (uint)PosBridgeException.FN_RES.OK) throw new PosBridgeException(res, "PayAppRefund");
    }

    /// <summary>procedura REVERSAL rozpoczyna operację storna zgodną z kontraktem sprzedaży dla POSów z kategorii Payment POS</summary>
    /// <param name="amount">wartość transakcji SELL DO STORNA</param>
    /// <param name="STAN">numer transakcji, której dokonujemy storno</param>
    /// <param name="flags">flagi sterujące przepływem obsługi transakcji</param>
    /// <param name="operator_code">kod operatora</param>
    public void PayAppReversal(int amount, int STAN, APPTRX_FLAGS flags, int? operator_code)
    {
      // STAN identifies the transaction being reversed and, like amount, is cast from int to uint.
      uint res = PBWrapper.PayAppReversal(_FnPayAppTrxEnd_w, (uint)amount, (uint)STAN, (uint)flags, operator_code ?? (int)-1);
      if (res != (uint)PosBridgeException.FN_RES.OK) throw new PosBridgeException(res, "PayAppReversal");
    }

    /// <summary>procedura żądania rozliczenia zgodna z kontraktem sprzedaży dla POSów z kategorii Payment POS</summary>
    /// <param name="operator_code">kod operatora</param>
    public void PayAppEodReportRequest(int? operator_code)
    {
      // The report outcome comes back through the same completion callback as the payment
      // requests.
      uint res = PBWrapper.PayAppEodReportRequest(_FnPayAppTrxEnd_w, operator_code ?? (int)-1);
      if (res != (uint)PosBridgeException.FN_RES.OK) throw new PosBridgeException(res, "PayAppEodReportRequest");
    }

    #endregion

    #region  [ Funkcje obslugujące ]

    /// <summary>
    /// Completion callback from native code. It does nothing without a PayAppTrxEnd subscriber;
    /// otherwise any exception from conversion or from a subscriber is caught and reported to
    /// ProccessInfo as PAYOPT with phase -1, so it does not propagate back into the native caller.
    /// </summary>
    private void PayAppInternalTrxEnd(uint trx_status, IntPtr trx_details_ptr)
    {
      if (_FnPayAppTrxEnd != null)
      {
        try
        {
          TRX_STATUS status = EnumCast<TRX_STATUS>((int)trx_status);
          PAYAPP_TRXEND? trx_end_data = null;
          // A zero pointer is delivered to subscribers as a status with null details.
          if (trx_details_ptr != IntPtr.Zero)
          {
            PBWrapper.PB_PAYAPP_TRXEND
              res = (PBWrapper.PB_PAYAPP_TRXEND)Marshal.PtrToStructure(trx_details_ptr, typeof(PBWrapper.PB_PAYAPP_TRXEND));
            List<KeyValuePair<ushort, byte[]>> baa = new List<KeyValuePair<ushort, byte[]>>();
            // Entries lie one after another at additional_data, so entry i is read at base + i *
            // Marshal.SizeOf of the entry struct; in a 64-bit process the 2-byte tag padded to 4,
            // the 4-byte length and the 8-byte pointer give a stride of 16, so entry 2 is at base
            // + 32. A count of 0 or less reads nothing.
            for (int i = 0; i < res.additional_data_count; i++)
            {
              PBWrapper.PB_PAYAPP_ADDITIONAL_DATA
                pa = (PBWrapper.PB_PAYAPP_ADDITIONAL_DATA)Marshal.PtrToStructure(new IntPtr(res.additional_data.ToInt64() + i * Marshal.SizeOf(typeof(PBWrapper.PB_PAYAPP_ADDITIONAL_DATA))), typeof(PBWrapper.PB_PAYAPP_ADDITIONAL_DATA));
              // The bytes are copied into a managed array, so the result does not point into
              // native memory after the callback returns.
              byte[] data = new byte[pa.length];
              Marshal.Copy(pa.value, data, 0, pa.length);
              baa.Add(new KeyValuePair<ushort, byte[]>(pa.tag, data));
            }
            // Each code field goes through EnumCast, so one unlisted value drops the whole result
            // and the catch reports it instead; the DateTime constructor drops milliseconds and
            // day of week and throws for an out-of-range date such as year 0 or month 0.
            PAYAPP_TRXEND trx = new PAYAPP_TRXEND()
            {
              amount = (int)res.amount,
              authorization_code = res.authorization_code,
              masked_pan_number = res.masked_pan_number,
              operator_code = res.operator_code != (int)-1 ? res.operator_code : (int?)null,
              STAN = (int)res.STAN,
              tid = res.tid,
              trx_datetime = new DateTime(res.trx_datetime.wYear, res.trx_datetime.wMonth, res.trx_datetime.wDay, res.trx_datetime.wHour, res.trx_datetime.wMinute, res.trx_datetime.wSecond),
              trx_type = EnumCast<TRXTYPE>(res.trx_type),
              amount_cb = res.amount_cb != (int)0 ? (int)res.amount_cb : (int?)null,
              card_name = res.card_name,
              card_holder_auth_method = EnumCast<CARD_HOLDER_AUTH_METHOD>(res.card_holder_auth_method),
              card_holder_input_method = EnumCast<CARD_DATA_INPUT_METHOD>(res.card_holder_input_method),
              card_holder_auth_entity = EnumCast<CARD_HOLDER_AUTH_ENTITY>(res.card_holder_auth_entity),
              auth_mode = EnumCast<AUTH_MODE>(res.auth_mode),
              additional_trx_data = baa.Count > 0 ? baa.ToArray() : null
            };
            trx_end_data = trx;
          }
          // Subscribers run synchronously on the thread that delivered the native callback.
          _FnPayAppTrxEnd(status, trx_end_data);
        }
        catch (Exception ex)
        {
          // With no ProccessInfo subscriber the exception is dropped without any report.
          if (_FnAppsProcessInfo != null) _FnAppsProcessInfo(POS_APPS.PAYOPT, -1, "Błąd proxy: " + ex.Message);
        }
      }
    }
    #endregion

    #endregion
    #endregion
  }
}
