using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Reflection;
using QuaraNor;
using QuaraNor.Payment;

namespace PePTerminalNet
{
    /// <summary>
    /// The GUID is the COM class identity that callers create the object by, so changing it breaks
    /// existing registrations. ClassInterfaceType.None exposes only the IPePTerminal members to
    /// COM.
    /// </summary>
    [Guid("AEDFC153-3FF8-49FA-B898-A9CA4200CDFE"), ClassInterface(ClassInterfaceType.None)]
    public class PePTerminalDLL : IPePTerminal
    {
        /// <summary>
        /// Zwraca wersje aplikacji jako 4 liczby rozdzielone kropkami
        /// </summary>
        /// <returns></returns>
        public string Wersja()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

       

        /// <summary>
        /// Metoda realizująca Test Połączenia nawiązanie połączenia z bankiem i pobranie jego aktualnego czasu.
        /// </summary>
        /// <param name="komunikat"><paramref name="komunikat"/>Zwracany przez metodę komunikat w przypadku wystapienia błędu podczas wykonywania metody</param>
        /// <returns><description>0 - w przypadku powodzenia;</description>
        /// <description>1 - w przypadku błędu;</description>
        /// </returns>
        public int TEST_CONN_2(string pep_parametry, out string komunikat)
        {
            try
            {
                // If the XML cannot be parsed, the catch only fills komunikat. No log folder is
                // known yet, so nothing is logged.
                XML.PePParametryXML pep_param = (XML.PePParametryXML)XML.XMLToOBJ(pep_parametry, typeof(XML.PePParametryXML));
                komunikat = "";
                string name = "TestConn";

                LOG.Write(pep_param.LOG_FOLDER, "");
                LOG.Write(pep_param.LOG_FOLDER, string.Format("=======  SESJA: {0}  ==============", name.ToUpper()));

                if (string.IsNullOrEmpty(pep_param.TERMINAL_ID)) throw new Exception(string.Format("[{0}]: Brak identyfikatora terminala", name.ToUpper()));

                using (PePTerminalF PePTerminal = new PePTerminalF(pep_param.TERMINAL_ID, pep_param.TERMINAL_ADRES))
                {
                    PePTerminal.LOGFolder = pep_param.LOG_FOLDER;

                    // A failed test that throws nothing returns 1 with an empty komunikat. Errors
                    // from this method are never written to the log.
                    if (PePTerminal.TestTerminala()) return 0; else return 1;
                }
            }
            catch (Exception ex)
            {
                komunikat = ex.Message;
                return 1;
            }
        }

        /// <summary>
        /// Metoda realizująca operacje sprzedaży
        /// </summary>
        /// <param name="pep_parametry">Ciąg .XML zawierający parametry przesyłane do bramki płatniczej:
        /// <example>
        /// <para>LOG_FOLDER: Ścieżka do wymaganego folderu z plikami .LOG</para>
        /// <para>TERMINAL_ID: Identyfikator terminala (3 pierwsze cyfry TID), przydzielony przez Agenta</para>
        /// <para>ID_DOK_SPRZ: Numer dokumentu sprzedaży z systemu FK/HM</para>
        /// <para>AMOUNT: Kwota transakcji</para>
        /// <para>AMOUNT_CB: Kwota CashBack</para>
        /// <para>MERCHANT_PROFILE: Profil akceptanta</para>
        /// <para>TYTUL_PLATNOSCI: Tytuł dokonywanej transakcji, widocznej w szczegółach operacji</para>
        /// </example>
        /// </param>
        /// <param name="StatOperation"><paramref name="StatOperation"/>Zwracany przez metodę status wykonanej operacji
        /// </param>
        /// <param name="DataOperation"><paramref name="DataOperation"/>Zwraca dane odebrane w wyniku realizacji operacji
        /// </param>
        /// <param name="komunikat"><paramref name="komunikat"/>Zwracany przez metodę komunikat w przypadku wystapienia błędu podczas wykonywania metody
        /// </param>
        /// <returns><description>0 - w przypadku powodzenia;</description>
        /// <description>1 - w przypadku błędu;</description>
        /// </returns>
        public int SALE_2(string pep_parametry, out string StatOperation, out string DataOperation, out string komunikat)
        {
            // Declared outside the try so the catch can tell whether parsing got far enough to
            // know the log folder.
            XML.PePParametryXML pep_param = null;

            StatOperation = "";
            komunikat = "";
            DataOperation = "";

            try
            {
                
                pep_param = (XML.PePParametryXML)XML.XMLToOBJ(pep_parametry, typeof(XML.PePParametryXML));
                int AMOUNT = 0;
                int MERCHANT_PROFILE = 0;
                int AMOUNT_CB = 0;
                // Amounts are whole minor units. An unparseable or decimal value such as "12.34"
                // leaves 0, which the check below rejects.
                Int32.TryParse(pep_param.AMOUNT, out AMOUNT);
                // A missing or non-numeric profile becomes 0, which selects the default profile.
                Int32.TryParse(pep_param.MERCHANT_PROFILE, out MERCHANT_PROFILE);
                // An unparseable cashback becomes 0, which means no cashback.
                Int32.TryParse(pep_param.AMOUNT_CB, out AMOUNT_CB);
                string name = "Sale";

                // The blank line and the session header are written before validation, so rejected
                // requests still leave a session entry.
                LOG.Write(pep_param.LOG_FOLDER, "");

                if (MERCHANT_PROFILE == 0)
                {
                    // Amounts are logged divided by 100. For example, 12345 logs as 123.45. With
                    // "#,##.00" a zero cashback logs as ".00", and the separators follow the
                    // current culture.
                    LOG.Write(pep_param.LOG_FOLDER, string.Format("=======  SESJA: SALE ({0}Kwota: {1}; Kwota CB: {2} PaymentTitle: {3})   ==============", (string.IsNullOrEmpty(pep_param.ID_DOK_SPRZ) ? "" : "AltSprz: " + pep_param.ID_DOK_SPRZ + "; "), decimal.Round((decimal)AMOUNT / (decimal)100, 2).ToString("#,##.00"), decimal.Round((decimal)AMOUNT_CB / (decimal)100, 2).ToString("#,##.00"), string.IsNullOrEmpty(pep_param.TYTUL_PLATNOSCI) ? "--" : pep_param.TYTUL_PLATNOSCI));
                }
                else
                {
                    name = "Sale Merchant Profile";
                    LOG.Write(pep_param.LOG_FOLDER, string.Format("=======  SESJA: SALE MERCHANT PROFILE ({0}Kwota: {1}; Kwota CB: {2}; MerchantProfile: {3}; PaymentTitle: {4})   ==============", (string.IsNullOrEmpty(pep_param.ID_DOK_SPRZ) ? "" : "AltSprz: " + pep_param.ID_DOK_SPRZ + "; "), decimal.Round((decimal)AMOUNT / (decimal)100, 2).ToString("#,##.00"), decimal.Round((decimal)AMOUNT_CB / (decimal)100, 2).ToString("#,##.00"), MERCHANT_PROFILE, string.IsNullOrEmpty(pep_param.TYTUL_PLATNOSCI) ? "--" : pep_param.TYTUL_PLATNOSCI));
                }
                
                TRX_STATUS TRX_STATUS = TRX_STATUS.NONE;
                // Validation order decides which message the caller gets when several fields are
                // wrong.
                if (string.IsNullOrEmpty(pep_param.TERMINAL_ID)) throw new Exception(string.Format("[{0}]: Brak identyfikatora terminala", name.ToUpper()));
                
                if (AMOUNT <= 0) throw new Exception(string.Format("[{0}]: Błędna kwota transakcji", name.ToUpper()));
                
                // Zero cashback passes this check; only negative values are rejected.
                if (AMOUNT_CB < 0) throw new Exception(string.Format("[{0}]: Błędna kwota CashBack", name.ToUpper()));
                
                // The terminal object is disposed at the end of the block, also when the call
                // throws.
                using (PePTerminalF PePTerminal = new PePTerminalF(pep_param.TERMINAL_ID, pep_param.TERMINAL_ADRES))
                {
                    // Set before the operation so that it applies to that call.
                    PePTerminal.LOGFolder = pep_param.LOG_FOLDER;
                    // Cashback is passed as null rather than 0 when absent, so a plain sale
                    // carries no cashback amount.
                    PePTerminal.SALE(AMOUNT, pep_param.TYTUL_PLATNOSCI, out TRX_STATUS, out DataOperation, MERCHANT_PROFILE, pep_param.MID, (AMOUNT_CB > 0 ? (int?)AMOUNT_CB : null));
                    
                    // The enum name is returned even on rejection, so the caller can tell a
                    // declined transaction from an exception, which leaves StatOperation empty.
                    StatOperation = TRX_STATUS.ToString();
                }
                // Only TRANSAKCJA_ZAAKCEPTOWANA counts as success. Every other status, including
                // NONE, returns 1.
                return TRX_STATUS == TRX_STATUS.TRANSAKCJA_ZAAKCEPTOWANA ? 0 : 1;
            }
            catch (Exception ex)
            {
                komunikat = ex.Message;
                if (pep_param != null) LOG.WriteError(pep_param.LOG_FOLDER, ex);
                return 1;
            }
        }

        /// <summary>
        /// Metoda realizująca operacje storno płatności. Może być wykonana tylko w bieżącym dniu rozliczeniowym.
        /// </summary>
        /// <param name="pep_parametry">Ciąg .XML zawierający parametry przesyłane do bramki płatniczej:
        /// <example>
        /// <para>LOG_FOLDER: Ścieżka do wymaganego folderu z plikami .LOG</para>
        /// <para>TERMINAL_ID: Identyfikator terminala (3 pierwsze cyfry TID), przydzielony przez Agenta</para>
        /// <para>AMOUNT: Kwota transakcji</para>
        /// <para>ID_PLATNOSCI_REV: Identyfikator płatności (Alfanumeryczna wartość identyfikująca płatność), z transakcji do cofnięcia</para>
        /// <para>TYTUL_PLATNOSCI: Tytuł dokonywanej transakcji, widocznej w szczegółach operacji</para>
        /// </example>
        /// </param>
        /// <param name="StatOperation"><paramref name="StatOperation"/>Zwracany przez metodę status wykonanej operacji</param>
        /// <param name="DataOperation"><paramref name="DataOperation"/>Zwraca dane odebrane w wyniku realizacji operacji</param>
        /// <param name="komunikat"><paramref name="komunikat"/>Zwracany przez metodę komunikat w przypadku wystapienia błędu podczas wykonywania metody</param>
        /// <returns><description>0 - w przypadku powodzenia;</description>
        /// <description>1 - w przypadku błędu;</description>
        /// </returns>
        public int REVERSAL_2(string pep_parametry, out string StatOperation, out string DataOperation, out string komunikat)
        {
            XML.PePParametryXML pep_param = null;
            StatOperation = "";
            komunikat = "";
            DataOperation = "";

            try
            {
                pep_param = (XML.PePParametryXML)XML.XMLToOBJ(pep_parametry, typeof(XML.PePParametryXML));
                int AMOUNT, ID_PLATNOSCI;
                int MERCHANT_PROFILE = 0;
                string name = "Reversal Merchant Profile";
                Int32.TryParse(pep_param.AMOUNT, out AMOUNT);
                // An unparseable payment identifier becomes 0 and is passed on as is; no check
                // here rejects it.
                Int32.TryParse(pep_param.ID_PLATNOSCI_REV, out ID_PLATNOSCI);
                Int32.TryParse(pep_param.MERCHANT_PROFILE, out MERCHANT_PROFILE);
                
                TRX_STATUS TRX_STATUS = TRX_STATUS.NONE;
                
                LOG.Write(pep_param.LOG_FOLDER, "");
                
                if (MERCHANT_PROFILE == 0)
                {
                    name = "Reversal";
                    // This header prints the amount without the "#,##.00" format, so it shows the
                    // raw rounded decimal.
                    LOG.Write(pep_param.LOG_FOLDER, string.Format("=======  SESJA: REVERSAL ({0}kwota: {1})   ==============", (string.IsNullOrEmpty(pep_param.TYTUL_PLATNOSCI) ? "" : "AltSprz: " + pep_param.TYTUL_PLATNOSCI + "; "), decimal.Round((decimal)AMOUNT / (decimal)100, 2)));
                }
                else
                {
                    name = "Reversal Merchant Profile";
                    LOG.Write(pep_param.LOG_FOLDER, string.Format("=======  SESJA: REVERSAL MERCHANT PROFILE ({0}Kwota: {1}; MerchantProfile: {2})   ==============", (string.IsNullOrEmpty(pep_param.TYTUL_PLATNOSCI) ? "" : "AltSprz: " + pep_param.TYTUL_PLATNOSCI + "; "), decimal.Round((decimal)AMOUNT / (decimal)100, 2), MERCHANT_PROFILE));
                }
                
                if (string.IsNullOrEmpty(pep_param.TERMINAL_ID)) throw new Exception(string.Format("[{0}]: Brak identyfikatora terminala", name.ToUpper()));
                
                // Same amount rule as the sale: a missing, zero or negative amount is rejected
                // before any terminal contact.
                if (AMOUNT <= 0) throw new Exception(string.Format("[{0}]: Błędna kwota transakcji", name.ToUpper()));
                
                using (PePTerminalF PePTerminal = new PePTerminalF(pep_param.TERMINAL_ID, pep_param.TERMINAL_ADRES))
                {
                    PePTerminal.LOGFolder= pep_param.LOG_FOLDER;
                    PePTerminal.REVERSAL(AMOUNT, ID_PLATNOSCI, out TRX_STATUS, out DataOperation, MERCHANT_PROFILE, pep_param.MID);
                    StatOperation = TRX_STATUS.ToString();
                }
                
                return TRX_STATUS == TRX_STATUS.TRANSAKCJA_ZAAKCEPTOWANA ? 0 : 1;
            }
            catch (Exception ex)
            {
                komunikat = ex.Message;
                if (pep_param != null) LOG.WriteError(pep_param.LOG_FOLDER, ex);
                return 1;
            }
        }

        /// <summary>
        /// Metoda realizująca operacje zwrotu
        /// </summary>
        /// <param name="pep_parametry">Ciąg .XML zawierający parametry przesyłane do bramki płatniczej:
        /// <example>
        /// <para>LOG_FOLDER: Ścieżka do wymaganego folderu z plikami .LOG</para>
        /// <para>TERMINAL_ID: Identyfikator terminala (3 pierwsze cyfry TID), przydzielony przez Agenta</para>
        /// <para>AMOUNT: Kwota transakcji</para>
        /// </example>
        /// </param>
        /// <param name="StatOperation"><paramref name="StatOperation"/>Zwracany przez metodę status wykonanej operacji</param>
        /// <param name="DataOperation"><paramref name="DataOperation"/>Zwraca dane odebrane w wyniku realizacji operacji</param>
        /// <param name="komunikat"><paramref name="komunikat"/>Zwracany przez metodę komunikat w przypadku wystapienia błędu podczas wykonywania metody</param>
        /// <returns><description>0 - w przypadku powodzenia;</description>
        /// <description>1 - w przypadku błędu;</description>
        /// </returns>
        public int REFUND_2(string pep_parametry, out string StatOperation, out string DataOperation, out string komunikat)
        {
            XML.PePParametryXML pep_param = null;
            StatOperation = "";
            komunikat = "";
            DataOperation = "";
            // Declared outside the try, unlike in the other methods, but only used inside it.
            int AMOUNT = 0;
            int MERCHANT_PROFILE = 0;

            try
            {
                pep_param = (XML.PePParametryXML)XML.XMLToOBJ(pep_parametry, typeof(XML.PePParametryXML));
                Int32.TryParse(pep_param.AMOUNT, out AMOUNT);
                Int32.TryParse(pep_param.MERCHANT_PROFILE, out MERCHANT_PROFILE);

                string name = "Refund";
                TRX_STATUS TRX_STATUS = TRX_STATUS.NONE;

                LOG.Write(pep_param.LOG_FOLDER, "");

                if (MERCHANT_PROFILE == 0)
                {
                    LOG.Write(pep_param.LOG_FOLDER, string.Format("=======  SESJA: {0} (kwota: {1})   ==============", name.ToUpper(), decimal.Round((decimal)AMOUNT / (decimal)100, 2)));
                }
                else
                {
                    name = "Refund Merchant Profile";
                    LOG.Write(pep_param.LOG_FOLDER, string.Format("=======  SESJA: {0} (kwota: {1}; MerchantProfile: {2})   ==============", name.ToUpper(), decimal.Round((decimal)AMOUNT / (decimal)100, 2), MERCHANT_PROFILE));
                }
                if (string.IsNullOrEmpty(pep_param.TERMINAL_ID)) throw new Exception(string.Format("[{0}]: Brak identyfikatora terminala", name.ToUpper()));
                
                if (AMOUNT <= 0) throw new Exception(string.Format("[{0}]: Błędna kwota transakcji", name.ToUpper()));
                
                using (PePTerminalF PePTerminal = new PePTerminalF(pep_param.TERMINAL_ID, pep_param.TERMINAL_ADRES))
                {
                    PePTerminal.LOGFolder = pep_param.LOG_FOLDER;
                    PePTerminal.REFUND(AMOUNT, out TRX_STATUS, out DataOperation, MERCHANT_PROFILE, pep_param.MID);
                    StatOperation = TRX_STATUS.ToString();
                }
                
                return TRX_STATUS == TRX_STATUS.TRANSAKCJA_ZAAKCEPTOWANA ? 0 : 1;
            }
            catch (Exception ex)
            {
                komunikat = ex.Message;
                // This method logs its errors to FolderError rather than to the request's
                // LOG_FOLDER.
                LOG.WriteError(FolderError, ex);
                return 1;
            }
        }

        private string FolderError = "";

        /// <summary>
        /// Metoda realizująca wywołanie raportu, z aktualnego dnia.
        /// </summary>
        /// <param name="pep_parametry">Ciąg .XML zawierający parametry przesyłane do bramki płatniczej:
        /// <example>
        /// LOG_FOLDER: Ścieżka do wymaganego folderu z plikami .LOG
        /// TERMINAL_ID: Identyfikator terminala (3 pierwsze cyfry TID), przydzielony przez Agenta
        /// </example></param>
        /// <param name="StatOperation"><paramref name="StatOperation"/>Zwracany przez metodę status wykonanej operacji</param>
        /// <param name="DataOperation"><paramref name="DataOperation"/>Raport z dnia bieżącego</param>
        /// <param name="komunikat"><paramref name="komunikat"/> Zwracany przez metodę komunikat w przypadku wystapienia błędu podczas wykonywania metody</param>
        /// <returns><description>0 - w przypadku powodzenia;</description>
        /// <description>1 - w przypadku błędu;</description>
        /// </returns>
        #region Metoda  "REPORT"
        public int REPORT_2(string pep_parametry, out string StatOperation, out string DataOperation, out string komunikat)
        {
            XML.PePParametryXML pep_param = null;
            komunikat = "";
            DataOperation = "";
            StatOperation = "";
            
            try
            {
                string name = "Report";
                TRX_STATUS TRX_STATUS = TRX_STATUS.NONE;

                pep_param = (XML.PePParametryXML)XML.XMLToOBJ(pep_parametry, typeof(XML.PePParametryXML));
                // The parsed profile only goes into the log header and the returned record. The
                // report below always queries profiles 0 and 1.
                int MerchantProfile = 0;
                Int32.TryParse(pep_param.MERCHANT_PROFILE, out MerchantProfile);


                LOG.Write(pep_param.LOG_FOLDER, "");
                LOG.Write(pep_param.LOG_FOLDER, string.Format("=======  SESJA: {0} (MerchantProfile: {1})   ==============", name.ToUpper(), MerchantProfile));
                
                // The result record is built before the terminal checks. DateOperation is the
                // local time of the request, not of the report.
                XML.OperacjaDane operacja = new XML.OperacjaDane()
                {
                    MerchantProfile = MerchantProfile,
                    MerchantProfileName = "NONE",
                    DateOperation = DateTime.Now,
                    TrxStatus = TRX_STATUS.NONE,
                    Name = "REPORT_EOD",
                    MID = pep_param.MID,
                    RaportEOD = new XML.RaportDane()
                    { 
                        RaportPozycje = new List<PAYAPP_TRXEND?>(),
                        IloscPozycji = 0
                    }
                };

                // Checked after the record is built but before any terminal session is opened.
                if (string.IsNullOrEmpty(pep_param.TERMINAL_ID)) throw new Exception(string.Format("[{0}]: Brak identyfikatora terminala", name.ToUpper()));

                // Each profile uses its own terminal session, disposed before the next one is
                // opened.
                using (PePTerminalF PePTerminal = new PePTerminalF(pep_param.TERMINAL_ID, pep_param.TERMINAL_ADRES))
                {
                    PePTerminal.LOGFolder = pep_param.LOG_FOLDER;
                    List<PAYAPP_TRXEND> Raport = new List<PAYAPP_TRXEND>();
                    
                    // Profile 0 is reported first, then profile 1, and the positions are merged
                    // into one list.
                    PePTerminal.REPORT_EOD(0, out TRX_STATUS, ref Raport);
                    
                    StatOperation = TRX_STATUS.ToString();

                    if (TRX_STATUS == TRX_STATUS.TRANSAKCJA_ZAAKCEPTOWANA)
                    {
                        // IloscPozycji sums the counts of both profiles. For example, 3 positions
                        // from profile 0 and 2 from profile 1 give 5.
                        operacja.RaportEOD.IloscPozycji += Raport.Count();
                        foreach (PAYAPP_TRXEND pOW in Raport)
                        {
                            PAYAPP_TRXEND pow_tmp = pOW;
                            operacja.RaportEOD.RaportPozycje.Add(pow_tmp);
                        }
                    }
                    else
                    {
                        // A failure on profile 0 returns at once, so profile 1 is never queried.
                        // StatOperation keeps the failed status.
                        komunikat = "Błąd pobrania raportu dla profilu Default/MP-2: " + StatOperation;
                        return 1;
                    }
                }
                // Reached only if profile 0 succeeded.
                using (PePTerminalF PePTerminal = new PePTerminalF(pep_param.TERMINAL_ID, pep_param.TERMINAL_ADRES))
                {
                    PePTerminal.LOGFolder = pep_param.LOG_FOLDER;
                    List<PAYAPP_TRXEND> Raport = new List<PAYAPP_TRXEND>();

                    PePTerminal.REPORT_EOD(1, out TRX_STATUS, ref Raport);

                    StatOperation = TRX_STATUS.ToString();

                    if (TRX_STATUS == TRX_STATUS.TRANSAKCJA_ZAAKCEPTOWANA)
                    {
                        operacja.RaportEOD.IloscPozycji += Raport.Count();
                        foreach (PAYAPP_TRXEND pOW in Raport)
                        {
                            PAYAPP_TRXEND pow_tmp = pOW;
                            operacja.RaportEOD.RaportPozycje.Add(pow_tmp);
                        }
                    }
                    else
                    {
                        // Here StatOperation holds profile 1's status, and the positions gathered
                        // from profile 0 are discarded.
                        komunikat = "Błąd pobrania raportu dla profilu MP-1: " + StatOperation;
                        return 1;
                    }
                }

                // With no positions on either profile, DataOperation is an empty string but the
                // method still returns 0. An empty string therefore means success with nothing to
                // report.
                if (operacja.RaportEOD.RaportPozycje.Count > 0)
                {
                    // Positions are sorted by transaction time across both profiles. OrderBy is
                    // stable, so on equal times profile 0 entries stay ahead of profile 1. Value
                    // never throws here because every item was added from a non-nullable list.
                    operacja.RaportEOD.RaportPozycje = operacja.RaportEOD.RaportPozycje.OrderBy(x => x.Value.trx_datetime).ToList();
                    // The record is serialized only when it has positions.
                    DataOperation = XML.OBJToXml(operacja, null);
                }
                else DataOperation = "";

                return 0;
            }
            catch (Exception ex)
            {
                komunikat = ex.Message;
                if (pep_param != null) LOG.WriteError(pep_param.LOG_FOLDER, ex);
                return 1;
            }
        }
        #endregion "Metoda - REPORT"

        /// <summary>
        /// Metoda realizująca zamknięcie dnia.
        /// </summary>
        /// <param name="pep_parametry">Ciąg .XML zawierający parametry przesyłane do bramki płatniczej:
        /// <example>
        /// LOG_FOLDER: Ścieżka do wymaganego folderu z plikami .LOG
        /// TERMINAL_ID: Identyfikator terminala (3 pierwsze cyfry TID), przydzielony przez Agenta
        /// </example></param>
        /// <param name="StatOperation"><paramref name="StatOperation"/>Zwracany przez metodę status wykonanej operacji</param>
        /// <param name="komunikat"><paramref name="komunikat"/>Zwracany przez metodę komunikat w przypadku wystapienia błędu podczas wykonywania metody</param>
        /// <returns><description>0 - w przypadku powodzenia;</description>
        /// <description>1 - w przypadku błędu;</description></returns>
        #region Metoda  "END_OF_DAY"
        public int END_OF_DAY_2(string pep_parametry, out string StatOperation, out string komunikat)
        {
            XML.PePParametryXML pep_param = null;
            komunikat = "";
            StatOperation = "";
            try
            {
                // The parsed profile is only logged. Both profiles are always closed, 0 first,
                // then 1.
                int MerchantProfile = 0;
                string name = "EndOfDay";
                TRX_STATUS TRX_STATUS = TRX_STATUS.NONE;

                pep_param = (XML.PePParametryXML)XML.XMLToOBJ(pep_parametry, typeof(XML.PePParametryXML));
                Int32.TryParse(pep_param.MERCHANT_PROFILE, out MerchantProfile);

                LOG.Write(pep_param.LOG_FOLDER, "");
                LOG.Write(pep_param.LOG_FOLDER, string.Format("=======  SESJA: {0} (MerchantProfile: {1})   ==============", name.ToUpper(), MerchantProfile));

                if (string.IsNullOrEmpty(pep_param.TERMINAL_ID)) throw new Exception(string.Format("[{0}]: Brak identyfikatora terminala", name.ToUpper()));

                using (PePTerminalF PePTerminal = new PePTerminalF(pep_param.TERMINAL_ID, pep_param.TERMINAL_ADRES))
                {
                    PePTerminal.LOGFolder = pep_param.LOG_FOLDER;
                    // Profile 0 is closed first. If it fails, the method returns before profile 1
                    // is touched, so profile 1 stays open and komunikat names the profile that
                    // failed.
                    PePTerminal.END_OF_DAY(0, out TRX_STATUS);
                    StatOperation = TRX_STATUS.ToString();
                    if (TRX_STATUS != TRX_STATUS.TRANSAKCJA_ZAAKCEPTOWANA)
                    {
                        komunikat = "Błąd zamknięcia dnia profilu Default/MP-2: " + StatOperation; ;
                        return 1;
                    }
                }
                // A fresh terminal session is used for the second profile, as in the report.
                using (PePTerminalF PePTerminal = new PePTerminalF(pep_param.TERMINAL_ID, pep_param.TERMINAL_ADRES))
                {
                    PePTerminal.LOGFolder = pep_param.LOG_FOLDER;
                    PePTerminal.END_OF_DAY(1, out TRX_STATUS);
                    // On success StatOperation ends up holding profile 1's status, which is
                    // TRANSAKCJA_ZAAKCEPTOWANA.
                    StatOperation = TRX_STATUS.ToString();
                    if (TRX_STATUS != TRX_STATUS.TRANSAKCJA_ZAAKCEPTOWANA)
                    {
                        komunikat = "Błąd zamknięcia dnia profilu MP-1: " + StatOperation; ;
                        return 1;
                    }
                }

                // 0 is returned only when both profiles were closed.
                return 0;
            }
            catch (Exception ex)
            {
                komunikat = ex.Message;
                if (pep_param != null) LOG.WriteError(pep_param.LOG_FOLDER, ex);
                return 1;
            }
        }
    }
    #endregion "Metoda - ENDOFDAY"
}
