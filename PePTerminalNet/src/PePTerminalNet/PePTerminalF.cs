/*
 * Drives a card payment terminal through a BrateVel bridge from a Windows Forms form, offering
 * sale, reversal, refund, transaction report and end-of-day calls. Each public operation creates a
 * fresh bridge from an in-memory Ethernet configuration and connects it by initializing with the
 * stored TID (plus the IP when one was given) and synchronizing. It then starts the request on a
 * payment app and blocks on a manual-reset wait handle until the app's TrxEndEvent signals it or
 * 120 seconds pass. Progress text from the bridge's ProccessInfo event and from the operations
 * goes through _ZmianaStatusu to the OnStatusChange callback or to OknoOczekiwania. Errors are
 * rethrown with the failing method's name prefixed, so messages nest from the public call down.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuaraNor;
using QuaraNor.Payment;
using System.Windows.Forms;

namespace PePTerminalNet
{
    public class PePTerminalF :Form
    {
        #region const
        /// <summary>
        /// Operator code passed as the last argument of both Initialization overloads in Polacz.
        /// </summary>
        private const int cOperatorCode = 9999;
        #endregion

        #region private field
        /// <summary>
        /// Set to true by Polacz only when synchronization reports a tid equal to terminal_id, and
        /// cleared by PePCreate for every new bridge.
        /// </summary>
        private bool _polaczony;
        /// <summary>
        /// Required TID; the constructor rejects null or empty, and Polacz compares it with the
        /// bridge's tid after synchronizing.
        /// </summary>
        private String terminal_id;
        /// <summary>
        /// Stays null when no address was given, which makes Polacz call the Initialization
        /// overload without an IP.
        /// </summary>
        private System.Net.IPAddress adres_ip;
        private string log_folder;
        /// <summary>
        /// Receives status text; an empty string means the status should be cleared.
        /// </summary>
        private StatusChange on_status_change;
        private int int_ptr_on_status_change;
        #endregion

        #region public field
        /// <summary>
        /// Ścieżka do katalogu dla logów Plików (np 'd:\E_POS\logs\')
        /// </summary>
        public string LOGFolder { get => log_folder; set => log_folder = value; }
        /// <summary>
        /// Event informujący o zmianie statusu w procesie
        /// </summary>
        public StatusChange OnStatusChange { get => on_status_change ; set => on_status_change = value; }
        /// <summary>
        /// Any negative value makes _ZmianaStatusu return at once, which turns off all status
        /// display, both the callback and the wait window.
        /// </summary>
        public int IntPtrOnStatusChange { get => int_ptr_on_status_change; set => int_ptr_on_status_change=value; }

        #endregion

        /// <summary>
        /// Connects the given bridge: reports progress, initializes it, synchronizes, and records
        /// whether the terminal answered with the expected TID.
        /// </summary>
        void Polacz(BrateVel pb)
        {
            // Skips initialization and synchronization only when this bridge is already connected
            // with a matching TID; PePCreate clears the flag for each new bridge.
            if (_polaczony)
            {
                return;
            }
            else
            {
                try
                {
                    try
                    {
                        _ZmianaStatusu("Nawiązanie połączenia z terminalem...");
                        LOG.Write(LOGFolder, "BrateVel - inicjalizacja");

                        if (adres_ip == null)
                            pb.Initialization(terminal_id, cOperatorCode);
                        else
                            pb.Initialization(terminal_id, adres_ip, cOperatorCode);
                        LOG.Write(LOGFolder, "BrateVel - synchronizacja");

                        pb.Synchronize();
                        // A successful Synchronize with a different tid leaves the flag false
                        // without throwing; TestTerminala reports that case as false.
                        _polaczony = (pb.tid == terminal_id);
                    }
                    finally
                    {
                        // Runs on success and failure alike, so the connecting message never stays
                        // on screen.
                        _ZmianaStatusu("");
                    }
                }
                catch (Exception ex)
                {
                    // Only the original message is carried into the new exception, after a line
                    // break.
                    throw new Exception($"Błąd połaczenia z terminalem:\n{ex.Message}");
                }
            }
        }
        /// <summary>
        /// Timeout in seconds for each wait on a terminal response; the loops multiply it by 1000
        /// because WaitOne takes milliseconds, giving 120000 ms.
        /// </summary>
        private int TIMEOUT_OPER_SEK = 2 * 60;

        public delegate void LOGWrite(string txt);

        public enum PePOpareation
        {
            Sale, Reversal, Refund
        }
        /// <summary>
        /// Static and shared by all instances; WykonajOperacje uses it both to reject an operation
        /// with no entry and to fill the operation name written to the XML result.
        /// </summary>
        public static Dictionary<PePOpareation, string> TablicaOperacji = new Dictionary<PePOpareation, string>()
                                {
                                    { PePOpareation.Sale, "SALE"},
                                    { PePOpareation.Refund, "REFUND" },
                                    { PePOpareation.Reversal, "REVERSAL"},
                                };
        /// <summary>
        /// Looked up by ProfileID in every operation; an ID with no entry, such as 0 or 3, yields
        /// null, so the result records "NONE" and no profile flag is sent.
        /// </summary>
        List<MerchantProfileData> MerchantProfileLista = new List<MerchantProfileData>()
            {
                new MerchantProfileData(){ ProfileID = 1, ProfileFlag = APPTRX_FLAGS.FLAG_MERCHANT_PROFILE_1, ProfileName="MERCHANT_PROFILE_1", Description= "Rachunki/Aplikacja (1)" },
                new MerchantProfileData(){ ProfileID = 2, ProfileFlag = APPTRX_FLAGS.FLAG_MERCHANT_PROFILE_2, ProfileName = "MERCHANT_PROFILE_2", Description = "Lotto/Aplikacja (2)" },
            };
        /// <summary>
        /// One selectable merchant profile: the ID callers pass, the flag sent to the terminal, and
        /// the name stored in the operation data.
        /// </summary>
        class MerchantProfileData
        {
            public int ProfileID { get; set; }
            /// <summary>
            /// OR-ed with FLAG_APPLICATION for sale, reversal and refund, but sent alone for report
            /// and end of day.
            /// </summary>
            public APPTRX_FLAGS ProfileFlag { get; set; }
            public string ProfileName { get; set; }
            public string Description { get; set; }
        }

        /// <summary>
        /// Field initializers run before the constructor body; Convert.ToChar throws if the
        /// culture's separator is not exactly one character.
        /// </summary>
        char dsep = Convert.ToChar(System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="terminalid">TID</param>
        /// <param name="adresip">Adres IP terminala</param>
        public PePTerminalF(String terminalid, string adresip)
        {
            // Any validation failure is rewrapped below with the "PePTerminal.Cr => " prefix and
            // the original kept as inner exception.
            try
            {
                // Reading Handle forces the window handle to be created on the constructing
                // thread; Control.Invoke, used by _ZmianaStatusu, throws when no handle exists.
                if (!this.IsHandleCreated)
                {
                    var okno = this.Handle;
                }
                terminal_id = terminalid;
                // The IP is checked before the TID, so when both are bad the caller sees the IP
                // message.
                if (!String.IsNullOrEmpty(adresip))
                {
                    // TryParse writes straight into the field; on failure the constructor throws
                    // anyway.
                    if (!System.Net.IPAddress.TryParse(adresip, out this.adres_ip))
                        throw new Exception($"Podany adres IP jest niepoprawny");
                }
                if (String.IsNullOrEmpty(terminal_id))
                    throw new Exception($"Nie podano identyfikatora TID terminala");
            }
            catch (Exception ex)
            {
                throw new Exception($"PePTerminal.Cr => {ex.Message}", ex);
            }
        }

        #region Prywatne 
        /// <summary>
        /// Routes one status string to the display; "" closes or clears it. The outer catch
        /// swallows every exception, so a failing display never interrupts a terminal operation.
        /// </summary>
        private void _ZmianaStatusu(string stat)
        {
            try
            {
                if (IntPtrOnStatusChange <0 ) return;
                // With no callback set, the built-in wait window shows the text or closes on an
                // empty string.
                if (OnStatusChange == null)
                {
                    //zamknij okno
                    if (stat == "")
                    {
                        try
                        {
                            OknoOczekiwania.Zamknij();
                        }
                        catch (System.InvalidOperationException e)//eprzy wywolaniu z innej formy, poza oknem głównym
                        {
                            // Calling from a thread other than the form's raises
                            // InvalidOperationException; the call is then retried through Invoke
                            // on the thread that owns this form's handle.
                            Invoke(new MethodInvoker(() =>
                            {
                                OknoOczekiwania.Zamknij();
                            }));

                        }
                    }
                    else
                    {
                        try
                        {
                            OknoOczekiwania.Pokaz(stat);
                        }
                        catch (System.InvalidOperationException e)//eprzy wywolaniu z innej formy, poza oknem głównym
                        {
                            MethodInvoker m = new MethodInvoker(() => { OknoOczekiwania.Pokaz(stat); });
                            Invoke(m);
                        }
                    }
                }
                else
                {
                    try
                    {
                        // The callback is tried directly first and rerun through Invoke only when
                        // it throws InvalidOperationException; other exceptions fall to the outer
                        // catch.
                        OnStatusChange.Invoke(stat);
                    }
                    catch (System.InvalidOperationException e)   //przy wywolaniu z innej formy, poza oknem głównym
                    {
                        MethodInvoker m = new MethodInvoker(() => { OnStatusChange(stat); });
                        Invoke(m);
                    }
                }
            }
            catch
            {

            }
        }
        #endregion

        #region Testy working
        /// <summary>
        /// Creates a bridge with status events, connects it, and returns whether the terminal's tid
        /// matches the configured TID; connection errors are rethrown with the method name.
        /// </summary>
        public bool TestTerminala()
        {
            try
            {
                using (var pb = PePCreate(true))
                {
                    Polacz(pb);
                    // The tid set by Synchronize is compared once more, so a mismatched terminal
                    // gives false rather than an exception.
                    return (pb.tid == terminal_id);
                }
            }
            catch (Exception ex)
            {
                throw new Exception($"{System.Reflection.MethodBase.GetCurrentMethod().Name} => {ex.Message}", ex);
            }
            finally
            {
                // Clears any status text left by the connection attempt, even when it failed.
                _ZmianaStatusu("");
            }
        }
        #endregion

        #region PRYWATNE OPERACJE WORKING

        /// <summary>
        /// Forwards to the full overload with no payment title; the int cash-back amount converts
        /// to int?. REVERSAL and REFUND reach this overload, which adds one more "WykonajOperacje
        /// =&gt; " prefix to their error messages.
        /// </summary>
        private void WykonajOperacje(PePOpareation oper, int kwota, int STAN, out TRX_STATUS trxout,out string dane_operacji_out, int MerchantProfile, string mid, int kwota_cb)
        {
            try
            { WykonajOperacje(oper, kwota, STAN, null ,out trxout, out dane_operacji_out, MerchantProfile, mid, kwota_cb); }
            catch (Exception ex)
            { throw new Exception($"{System.Reflection.MethodBase.GetCurrentMethod().Name} => {ex.Message}", ex); }
            
        }
        /// <summary>
        /// Runs one sale, reversal or refund end to end and returns the final terminal status plus
        /// the operation data serialized as XML. Example of the error chain: SALE with kwota 0
        /// throws "SALE =&gt; WykonajOperacje =&gt; Błędna kwota operacji: 0".
        /// </summary>
        private void WykonajOperacje(PePOpareation oper, int kwota, int STAN, string payment_title, out TRX_STATUS trxout, out string dane_operacji_out, int MerchantProfile, string mid, int? kwota_cb)
        {
            MerchantProfileData MerchantProfileRecord = MerchantProfileLista.FirstOrDefault(x => x.ProfileID.Equals(MerchantProfile));
            // Starts as TRX_IDLE with empty details; the TrxEndEvent handler overwrites status and
            // details, and the copy serialized at the end is what the caller receives.
            XML.OperacjaDane DANE_OPERACJI = new XML.OperacjaDane()
            {
                MerchantProfile = MerchantProfile,
                MerchantProfileName = MerchantProfileRecord != null ? MerchantProfileRecord.ProfileName : "NONE",
                DateOperation = DateTime.Now,
                TrxStatus = TRX_STATUS.TRX_IDLE,
                TrxDetails = new PAYAPP_TRXEND(),
                MID = mid
            };
            // Out values are set before any check so they are defined even when an exception
            // leaves the method.
            trxout = TRX_STATUS.TRX_IDLE;
            dane_operacji_out = "";
            if (TablicaOperacji.TryGetValue(oper, out string nope))
                DANE_OPERACJI.Name = nope;
            try
            {
                if (!TablicaOperacji.TryGetValue(oper, out string op_name))
                    throw new Exception($"Błędny typ operacji: {oper.ToString() }");
                // Amounts are whole integers and must be positive; 0 or a negative value is
                // rejected before any bridge is created.
                if (kwota <= 0)
                    throw new Exception($"Błędna kwota operacji: {kwota.ToString()}");

                // PePCreate(true) attaches BrateVelOnProcessInfo, so terminal phases appear as
                // status text during the operation.
                using (var pb = PePCreate(true))
                {
                    Polacz(pb);
                    // The handle is created signalled and reset below only after the end handler
                    // is subscribed, just before the request starts, so WaitOne blocks until the
                    // terminal reports an end.
                    using (System.Threading.EventWaitHandle wh = new System.Threading.EventWaitHandle(true, System.Threading.EventResetMode.ManualReset))
                    {
                        DccDialog dcc_dialog = null;
                        IAppPayment payApp = pb.CreatePaymentApp();
                        // Runs when the terminal finishes or asks for a choice; it stores status
                        // and details in the shared DANE_OPERACJI and signals the waiting loop.
                        payApp.TrxEndEvent += new FnTrxEnd((l_trx_status, l_trx_details, l_dcc_dialog) =>
                        {
                            DANE_OPERACJI.TrxStatus = l_trx_status;
                            DANE_OPERACJI.TrxDetails = l_trx_details;
                            dcc_dialog = l_dcc_dialog;
                            LOG.Write(LOGFolder, $"EndEvent: {DANE_OPERACJI.TrxStatus.ToString()}");
                            wh.Set();
                        });

                        wh.Reset();
                        switch (oper)
                        {
                            case PePOpareation.Sale:
                                // Example: profile 2 sends FLAG_APPLICATION |
                                // FLAG_MERCHANT_PROFILE_2; an unknown profile sends
                                // FLAG_APPLICATION only.
                                if (MerchantProfileRecord == null)
                                    payApp.Sell(kwota, kwota_cb, payment_title, APPTRX_FLAGS.FLAG_APPLICATION);
                                else
                                    payApp.Sell(kwota, kwota_cb, payment_title, APPTRX_FLAGS.FLAG_APPLICATION | MerchantProfileRecord.ProfileFlag);
                                break;
                            case PePOpareation.Reversal:
                                // Reversal is the only operation that passes STAN; SALE and REFUND
                                // give -1, which is never sent.
                                if (MerchantProfileRecord == null)
                                    payApp.Reversal(kwota, STAN, APPTRX_FLAGS.FLAG_APPLICATION);
                                else
                                    payApp.Reversal(kwota, STAN, APPTRX_FLAGS.FLAG_APPLICATION | MerchantProfileRecord.ProfileFlag);
                                break;
                            case PePOpareation.Refund:
                                if (MerchantProfileRecord == null)
                                    payApp.Refund(kwota, APPTRX_FLAGS.FLAG_APPLICATION);
                                else
                                    payApp.Refund(kwota, APPTRX_FLAGS.FLAG_APPLICATION | MerchantProfileRecord.ProfileFlag);
                                break;
                        }

                        while (true)
                        {
                            // No end event within 120000 ms: the display is cleared, the bridge's
                            // phase reports switch to log-only, and the operation fails with a
                            // timeout naming the operation.
                            if (!wh.WaitOne(TIMEOUT_OPER_SEK * 1000))
                            {
                                _ZmianaStatusu("");
                                pb.ProccessInfo -= BrateVelOnProcessInfo;
                                pb.ProccessInfo += BrateVelOnProcessInfoLog;
                                throw new Exception($"Przekroczenie czasu wykonania operacji {op_name.ToUpper()}");
                            }
                            // TRX_CHOICE means the terminal is waiting for the customer or
                            // operator, so a prompt is shown and the loop goes back to waiting
                            // instead of returning.
                            if (DANE_OPERACJI.TrxStatus == TRX_STATUS.TRX_CHOICE)
                            {
                                _ZmianaStatusu("Podejmij decyzję na terminalu");
                            }
                            else if (DANE_OPERACJI.TrxStatus == TRX_STATUS.TRX_CHOICE)
                            {
                                _ZmianaStatusu("");
                            }
                            else
                            {
                                // Any status other than TRX_CHOICE is final: approvals, declines
                                // and errors are all returned as status and XML rather than
                                // thrown.
                                _ZmianaStatusu("");
                                dane_operacji_out = DANE_OPERACJI.ToXML();
                                trxout = DANE_OPERACJI.TrxStatus;
                                pb.ProccessInfo -= BrateVelOnProcessInfo;
                                pb.ProccessInfo += BrateVelOnProcessInfoLog;
                                _ZmianaStatusu("");
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            { throw new Exception($"{System.Reflection.MethodBase.GetCurrentMethod().Name} => {ex.Message}", ex); }
            finally
            {
                // Every path out of the method, including rethrown errors, clears the status
                // display.
                _ZmianaStatusu("");
            }
        }

        /// <summary>
        /// Wykona raport dnia i zwróci dane w listach trx
        /// </summary>
        /// <param name="trxout"></param>
        /// <param name="lista_trx"></param>
        private void WykonajRaport(out TRX_STATUS trxout, int MerchantProfile, ref List<PAYAPP_TRXEND> lista_trx)
        {
            // Both out and working status start at TRX_IDLE; results reach the caller only through
            // the copy step in the loop.
            trxout = TRX_STATUS.TRX_IDLE;
            TRX_STATUS _l_trx_status = TRX_STATUS.TRX_IDLE;
            // Records are gathered in a local list first and appended to the caller's list only
            // when the loop finishes, so a timeout adds nothing to it.
            List<PAYAPP_TRXEND> _lista_trx = new List<PAYAPP_TRXEND>();

            MerchantProfileData MerchantProfileRecord = MerchantProfileLista.FirstOrDefault(x => x.ProfileID.Equals(MerchantProfile));
            //OBSŁUGA TRANSAKCJI END pojedynczych trx !
            try
            {
                using (System.Threading.EventWaitHandle wh = new System.Threading.EventWaitHandle(true, System.Threading.EventResetMode.ManualReset))
                {
                    // PePCreate(false) attaches no phase handler, so during the report the
                    // bridge's phases are not shown as status text.
                    using (BrateVel pb = PePCreate(false))
                    {
                        uint r_count = 0;
                        Polacz(pb);
                        IAppPayment payApp = pb.CreatePaymentApp();
                        // Each approved event with details adds one record and counts r_count
                        // down, signalling when it reaches zero; an error or an event without
                        // details signals at once. Example: r_count 3 needs three approved
                        // records, going 2, 1, 0.
                        payApp.TrxEndEvent += new FnTrxEnd((l_trx_status, l_trx_details, l_dcc_dialog) =>
                        {
                            _l_trx_status = l_trx_status;
                            if (l_trx_status == TRX_STATUS.TRX_APPROVED && l_trx_details.HasValue)
                            {
                                _lista_trx.Add(l_trx_details.Value);
                                if (--r_count == 0)
                                {
                                    wh.Set();
                                }
                            }
                            else
                            {
                                if (l_trx_status == TRX_STATUS.TRX_ERROR || !l_trx_details.HasValue)
                                    wh.Set();
                            }
                        });
                        wh.Reset();
                        // Without a known profile the report uses FLAG_DEFAULT; otherwise the
                        // profile flag alone, without FLAG_APPLICATION.
                        if (MerchantProfileRecord == null)
                        {
                            // r_count is passed by reference, so the number the terminal reports
                            // is the value the end handler counts down.
                            payApp.PosReportRequest(true, ref r_count, APPTRX_FLAGS.FLAG_DEFAULT);
                        }
                        else
                        {
                            payApp.PosReportRequest(true, ref r_count, MerchantProfileRecord.ProfileFlag);
                        }

                        while (true)
                        {
                            if (!wh.WaitOne(TIMEOUT_OPER_SEK * 1000))
                            {
                                _ZmianaStatusu("");
                                pb.ProccessInfo -= BrateVelOnProcessInfo;
                                pb.ProccessInfo += BrateVelOnProcessInfoLog;
                                throw new Exception("Przekroczenie czasu wykonania operacji pobrania raportu");
                            }
                            // An approved status with no records outstanding maps to
                            // TRANSAKCJA_ZAAKCEPTOWANA; other statuses pass through unchanged, and
                            // the loop returns once the mapped value differs from TRX_APPROVED.
                            trxout = (_l_trx_status == TRX_STATUS.TRX_APPROVED && r_count == 0) ? TRX_STATUS.TRANSAKCJA_ZAAKCEPTOWANA : _l_trx_status;
                            if (trxout != TRX_STATUS.TRX_APPROVED)
                            {
                               _ZmianaStatusu("");
                                // Gathered records are appended to whatever the caller's list
                                // already holds rather than replacing it.
                                foreach (var xl in _lista_trx) lista_trx.Add(xl);
                                pb.ProccessInfo -= BrateVelOnProcessInfo;
                                pb.ProccessInfo += BrateVelOnProcessInfoLog;
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            { throw new Exception($"{System.Reflection.MethodBase.GetCurrentMethod().Name} => {ex.Message}", ex); }
            finally
            {
                _ZmianaStatusu("");
            }
        }

        /// <summary>
        /// Sends an end-of-day request for the chosen profile and returns the first status other
        /// than TRX_IDLE from the terminal.
        /// </summary>
        private void ZamknijDzien(out TRX_STATUS trxout, int MerchantProfile)
        {
            MerchantProfileData MerchantProfileRecord = MerchantProfileLista.FirstOrDefault(x => x.ProfileID.Equals(MerchantProfile));
            XML.OperacjaDane DANE_OPERACJI = new XML.OperacjaDane()
            {
                MerchantProfile = MerchantProfile,
                MerchantProfileName = MerchantProfileRecord != null ? MerchantProfileRecord.ProfileName : "NONE",
                DateOperation = DateTime.Now,
                TrxStatus = TRX_STATUS.TRX_IDLE,
                Name = "EOD"
            };
            trxout = TRX_STATUS.TRX_IDLE;
            try
            {
                // fnTrxEnd is still null when the subscription below runs, so the ?? always builds
                // the lambda and stores it in this variable.
                FnTrxEnd fnTrxEnd = null;
                using (System.Threading.EventWaitHandle wh = new System.Threading.EventWaitHandle(true, System.Threading.EventResetMode.ManualReset))
                {
                    using (BrateVel pb = PePCreate(false))
                    {
                        Polacz(pb);
                        IAppPayment payApp = pb.CreatePaymentApp();

                        uint r_count = 0;
                        payApp.TrxEndEvent += fnTrxEnd ?? (fnTrxEnd = (l_trx_status, l_trx_details, l_dcc_dialog) =>
                        {
                            DANE_OPERACJI.TrxStatus = l_trx_status;
                            wh.Set();
                        });
                        wh.Reset();
                        if (MerchantProfileRecord == null)
                        {
                            // As in the report, an unknown profile sends FLAG_DEFAULT and a known
                            // one sends its profile flag alone.
                            payApp.EodRequest(APPTRX_FLAGS.FLAG_DEFAULT);
                        }
                        else
                        {
                            payApp.EodRequest(MerchantProfileRecord.ProfileFlag);
                        }


                        while (true)
                        {
                            if (!wh.WaitOne(TIMEOUT_OPER_SEK * 1000))
                            {
                                _ZmianaStatusu("");
                                pb.ProccessInfo -= BrateVelOnProcessInfo;
                                pb.ProccessInfo += BrateVelOnProcessInfoLog;
                                throw new Exception("Przekroczenie czasu wykonania operacji pobrania raportu");
                            }
                            // The handler may signal with TRX_IDLE; that status is not taken as a
                            // result, so only a different status ends the wait.
                            if (DANE_OPERACJI.TrxStatus != TRX_STATUS.TRX_IDLE)
                            {
                               _ZmianaStatusu("");
                                trxout = DANE_OPERACJI.TrxStatus;
                                pb.ProccessInfo -= BrateVelOnProcessInfo;
                                pb.ProccessInfo += BrateVelOnProcessInfoLog;
                                return;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            { throw new Exception($"{System.Reflection.MethodBase.GetCurrentMethod().Name} => {ex.Message}", ex); }
            finally
            {
                _ZmianaStatusu("");
            }
        }
        #endregion
        #region tworzenie PeP wspólne
        /// <summary>
        /// Builds the bridge configuration as an in-memory XML document: Ethernet interface with
        /// fixed communication and broadcast ports, file logging on, and the ws setting disabled.
        /// </summary>
        private ConfigurationBatch ConfigCreate()
        {
            string config = @"<config>
	                           <pb_config>interface=ETH comm_port=5010 broadcast_port=5000</pb_config>
	                           <!--<pb_config>interface=RS port=COM1 baud=9600 parity=N data=8 stop=1</pb_config>-->
	                           <pb_log_to_file>true</pb_log_to_file>
                                <ws_disable>true</ws_disable>
                          </config>";
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            System.IO.StreamWriter sw = new System.IO.StreamWriter(ms);
            sw.Write(config);
            sw.Flush();
            // Flush pushes the text into the MemoryStream and the position is rewound so
            // ConfigurationBatch reads from the first byte rather than from the end.
            ms.Position = 0;// to the begining of the stream

            // create configuration object and return it
            return new ConfigurationBatch(ms);
        }

        /// <summary>
        /// Creates a new bridge for each operation; with eventadd true, phase reports are shown as
        /// status text as well as logged.
        /// </summary>
        private BrateVel PePCreate(bool eventadd)
        {
            LOG.Write(LOGFolder, "BrateVel - create obj.");
            
            BrateVel pb = new BrateVel(ConfigCreate());
            // A new bridge is not connected yet, whatever an earlier bridge of this form was.
            _polaczony = false;
            // The report and end-of-day paths pass false, so only the sale, reversal, refund and
            // terminal test paths show phase reports.
            if (eventadd)
            pb.ProccessInfo += new FnAppsProcessInfo(BrateVelOnProcessInfo);
            return pb;
        }

        /// <summary>
        /// A non-negative phase id shows its description as status; a negative id clears the
        /// display. Every phase is also written to the log.
        /// </summary>
        private void BrateVelOnProcessInfo(POS_APPS application, int phase_id, string phase_description)
        {
            if (phase_id >= 0)
                _ZmianaStatusu(phase_description);
            else
                _ZmianaStatusu("");
            LOG.Write(LOGFolder, $"Zmiana statusu: [id:{phase_id.ToString()}] - {phase_description.ToString()}");
        }
        /// <summary>
        /// Log-only handler that the operations attach to the bridge when they finish or time out,
        /// replacing the displaying handler.
        /// </summary>
        private void BrateVelOnProcessInfoLog(POS_APPS application, int phase_id, string phase_description)
        {
            LOG.Write(LOGFolder, $"Zmiana statusu: [id:{phase_id.ToString()}] - {phase_description.ToString()}");
        }
        #endregion

        /// <summary>
        /// Wybierz metodę do wyboru aplikacji przy pomocy numeru w atrybucie MerchantProfile
        /// </summary>
        /// <param name="kwota">Kwota operacji zakupy</param>
        /// <param name="payment_title">Tytuł płatności</param>
        /// <param name="trx_status"></param>
        /// <param name="data_operation"></param>
        /// <param name="MerchantProfile">Wybrana aplikacja (1-(Rachunki), 2-(Lotto),2+...nieznany reszta)</param>
        /// <param name="mid">mid to merchant id</param>
        /// <param name="kwota_cb">Kwota do odzyskania (Cash back)</param>
        public void SALE(int kwota, string payment_title, out TRX_STATUS trx_status, out String data_operation, int MerchantProfile, String mid, int? kwota_cb)
        {
            // Sale passes STAN as -1 and forwards the payment title and optional cash-back amount;
            // errors come back prefixed with "SALE => ".
            try
            {
                WykonajOperacje(PePOpareation.Sale, kwota, -1, payment_title, out trx_status, out data_operation,MerchantProfile, mid, kwota_cb);
            }
            catch (Exception ex)
            { throw new Exception($"{System.Reflection.MethodBase.GetCurrentMethod().Name} => {ex.Message}", ex); }
        }
        /// <summary>
        /// Wykonuje operację Reversal
        /// </summary>
        /// <param name="kwota"></param>
        /// <param name="STAN"></param>
        /// <param name="trx_status"></param>
        /// <param name="data_operation"></param>
        /// <param name="MerchantProfile">Wybór profilu sprzedawcy</param>
        public void REVERSAL(int kwota, int STAN, out TRX_STATUS trx_status, out String data_operation, int MerchantProfile, String mid)
        {
            try
            {
                // Reversal goes through the overload without a payment title and sends no
                // cash-back amount.
                WykonajOperacje(PePOpareation.Reversal, kwota, STAN , out trx_status, out data_operation, MerchantProfile, mid,0);
            }
            catch (Exception ex)
            { throw new Exception($"{System.Reflection.MethodBase.GetCurrentMethod().Name} => {ex.Message}", ex); }
        }
        /// <summary>
        /// Wykonuje operację Refund
        /// </summary>
        /// <param name="kwota"></param>
        /// <param name="trx_status"></param>
        /// <param name="data_operation"></param>
        /// <param name="MerchantProfile">Wybór profilu sprzedawcy</param>
        public void REFUND(int kwota, out TRX_STATUS trx_status, out String data_operation, int MerchantProfile, String mid)
        {
            try
            {
                // Refund needs no STAN, so -1 is passed; like reversal it has no title and no cash
                // back.
                WykonajOperacje(PePOpareation.Refund, kwota, -1, out trx_status, out data_operation, MerchantProfile, mid ,0);
            }
            catch (Exception ex)
            { throw new Exception($"{System.Reflection.MethodBase.GetCurrentMethod().Name} => {ex.Message}", ex); }
        }
        
        /// <summary>
        /// Pobiera operacje raportowanie (Transakcje pojedynczych przelewów)
        /// </summary>
        /// <param name="trx_stat_out"></param>
        /// <param name="lista_trx">Lista transakcji pojedynczych przelewów z terminala</param>
        /// <param name="MerchantProfile">Wybór profilu sprzedawcy</param>
        public void REPORT_EOD(int MerchantProfile, out TRX_STATUS trx_stat_out, ref List<PAYAPP_TRXEND> lista_trx)
        {
            try
            {
                // The caller's list must already exist because records are added to it, not
                // assigned.
                WykonajRaport(out trx_stat_out, MerchantProfile, ref lista_trx);
            }
            catch (Exception ex)
            { throw new Exception($"{System.Reflection.MethodBase.GetCurrentMethod().Name} => {ex.Message}", ex); }
        }
        /// <summary>
        /// End Of Day i Zamknięcie dnia
        /// </summary>
        /// <param name="MerchantProfile">Wybór profilu sprzedawcy</param>
        /// <param name="trx_staus"></param>
        public void END_OF_DAY(int MerchantProfile, out TRX_STATUS trx_staus)
        {
            try
            {
                // The status the terminal reports for end of day is returned unchanged in
                // trx_staus.
                ZamknijDzien(out trx_staus, MerchantProfile);
            }
            catch (Exception ex)
            { throw new Exception($"{System.Reflection.MethodBase.GetCurrentMethod().Name} => {ex.Message}", ex); }
        }


        #region WINDOWS FORM
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only when disposing managed resources and when it
            // has been created; the base form is disposed in every case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Holds designer components; it remains null unless designer code assigns it, in which
        /// case Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
           
            this.ClientSize = new System.Drawing.Size(136, 75);

            this.Name = "PePTerminalF";
            this.Text = "PePTerminalF";
            this.ResumeLayout(false);

        }

        #endregion
        #endregion
    }
}
