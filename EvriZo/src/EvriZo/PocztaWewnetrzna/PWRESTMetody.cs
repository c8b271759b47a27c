/*
 * Wraps the internal mail REST service. Each public method builds a PWRESTClient for one endpoint
 * under the base URL, sets the token and request body, runs a GET or POST, and reports 0 on
 * success or -1 on failure, with the message in errormsg. PobierzToken posts the stored username
 * and password to the token endpoint and returns the access token. The other methods call it
 * themselves when they are given an empty token. Every call replaces the single RClient field and
 * destroys that client in a finally block, so all calls on one instance share this field.
 */
using System;
using System.Web;
using System.Web.Script.Serialization;

namespace EvriZo.PocztaWewnetrzna
{
    /// <summary>
    /// Holds the login data and base URL given to the constructor. The methods read them on every
    /// call, and a token obtained internally is not kept between calls.
    /// </summary>
    public class PWRESTMetody
    {
        #region Atrybuty
        /// <summary>
        /// User do logowania
        /// </summary>
        private string _Username;

        /// <summary>
        /// Hasło do logowania
        /// </summary>
        private string _Password;

        /// <summary>
        /// URL strony
        /// </summary>
        private string _url;

        /// <summary>
        /// REST klient łączący się z stroną wewnętrznej poczty
        /// </summary>
        private PWRESTClient rClient;

        /// <summary>
        /// REST klient łączący się ze stroną wewnętrznej poczty
        /// </summary>
        public PWRESTClient RClient { get => rClient; private set => rClient = value; }
        #endregion
        #region Konstruktor
        /// <summary>
        /// Konstruktor klasy
        /// </summary>
        /// <param name="url">URL Adres</param>
        /// <param name="username">User do logowania</param>
        /// <param name="password">Hasło do logowania</param>
        public PWRESTMetody(string url, string username, string password)
        {
            // Credentials are stored as given and are sent only when PobierzToken asks for a
            // token.
            _Username = username;
            _Password = password;
            _url = url;

            // Makes sure the base URL ends with a slash so endpoint paths can be appended
            // directly: a base of "pw" becomes "pw/", and the token URL becomes "pw/token". A null
            // or empty url is stored unchanged, so request URLs are then just the relative path,
            // such as "token".
            if (!string.IsNullOrEmpty(_url))
                if (!url.EndsWith("/"))
                    _url += "/";
        }
        #endregion
        #region Metody
        /// <summary>
        /// Pobiera token do logowania na stronie wewnętrznej poczty
        /// </summary>
        /// <param name="token">Token do autoryzacji operacji</param>
        /// <param name="errormsg">Komunikat błędu</param>
        /// <returns>0 jeżeli poprawnie, -1 w innym przypadku</returns>
        public int PobierzToken(out string token, out string errormsg)
        {
            // Outputs start empty so the caller gets defined values even on the early -1 returns.
            token = "";
            errormsg = "";

            // Each call creates a new client for the token endpoint and replaces RClient.
            RClient = new PWRESTClient(_url + "token");
            // The body is the JSON form of RequestToken with grant_type fixed to "password", built
            // from the constructor's credentials.
            var request = new StrukturyDanych.RequestToken { username = _Username, password = _Password, grant_type = "password" };

            RClient.RequestContent = new JavaScriptSerializer().Serialize(request);


            // The outer catch turns any exception, including one from deserializing the reply,
            // into -1. errormsg then keeps whatever WykonajMetodePOST had set, or stays empty.
            try
            {
                try
                {
                    int ret = RClient.WykonajMetodePOST(out errormsg);

                    if (ret == 0)
                    {
                        // A successful POST with an empty body still counts as a failure, because
                        // there is no token to read.
                        if (!string.IsNullOrEmpty(RClient.ResponseContent))
                        {
                            // The reply must hold the token under Result.access_token. If Result
                            // is missing, the member access throws and the outer catch returns -1.
                            StrukturyDanych.ResponseToken.Root deserializedProduct = new JavaScriptSerializer().Deserialize<StrukturyDanych.ResponseToken.Root>(RClient.ResponseContent);
                            token = deserializedProduct.Result.access_token;

                            return 0;
                        }
                        else
                        {
                            return -1;
                        }
                    }
                    else
                    {
                        return -1;
                    }
                }
                finally
                {
                    // Runs on every exit path, including the returns above, so the client is
                    // destroyed before any result reaches the caller.
                    RClient.Destroy();
                }
            }
            catch
            {
                return -1;
            }
        }

        /// <summary>
        /// Pobiera listę przesyłek jakie mają być dostarczone do placówki o określonym numerze
        /// </summary>
        /// <param name="token">Otrzymany token lub pusty (jeżeli pusty to zostaje wywołana metoda PobierzToken)</param>
        /// <param name="id_csk">Numer CSK placówki</param>
        /// <param name="przesylkiJSON">Zwraca listę przesyłek w formacie JSON</param>
        /// <param name="errormsg">Komunikat błędu</param>
        /// <returns>0 jeżeli poprawnie, -1 w innym przypadku</returns>
        public int PobierzListePrzesylekDlaPunktu(string token, string id_csk, out string przesylkiJSON, out string errormsg)
        {
            przesylkiJSON = "";
            errormsg = "";
            try
            {
                // A missing CSK number fails before any network call, and its text reaches
                // errormsg through the catch below.
                if (string.IsNullOrEmpty(id_csk)) throw new Exception("Nie podano identyfikatora CSK");

                string localerrormsg = "";
                int ret;

                // An empty token triggers a login first. The new token lives only in this call's
                // value parameter, so the caller gets no copy, and every later call with an empty
                // token logs in again.
                if (string.IsNullOrEmpty(token))
                {
                    ret = PobierzToken(out token, out localerrormsg);
                    // Wrapping the login failure text in an exception routes it into errormsg
                    // through the shared catch.
                    if (ret != 0) throw new Exception(localerrormsg);
                }

                // ParseQueryString on an empty string gives a collection whose ToString
                // URL-encodes the values. For example, a CSK of "12 3" is sent as "csk=12+3".
                var parameters = HttpUtility.ParseQueryString(string.Empty);
                parameters["csk"] = id_csk;
                RClient = new PWRESTClient(_url + "api/Exchange/GetShippingNotification?" + parameters.ToString());
                // The token is handed to this client only; the next call builds a new client and
                // sets its token again.
                RClient.Token = token;

                try
                {
                    ret = RClient.WykonajMetodeGET(out errormsg);

                    // Success needs both a 0 result and a non-empty body. The body is passed back
                    // unparsed, as JSON text.
                    if (ret == 0 && !string.IsNullOrEmpty(RClient.ResponseContent))
                    {
                        przesylkiJSON = RClient.ResponseContent;

                        return 0;
                    }
                    else
                    {
                        return -1;
                    }
                }
                finally
                {
                    RClient.Destroy();
                }
            }
            catch (Exception ex)
            {
                // Builds errormsg from the exception and up to two levels of inner exceptions, one
                // per line. Messages "A", "B" and "C" give A, B and C separated by
                // Environment.NewLine, and an empty inner message is skipped without stopping the
                // next level.
                errormsg = ex.Message;

                if (ex.InnerException != null)
                    if (!string.IsNullOrEmpty(ex.InnerException.Message))
                        errormsg = errormsg + Environment.NewLine + ex.InnerException.Message;

                if (ex.InnerException != null)
                    if (ex.InnerException.InnerException != null)
                        if (!string.IsNullOrEmpty(ex.InnerException.InnerException.Message))
                            errormsg = errormsg + Environment.NewLine + ex.InnerException.InnerException.Message;

                return -1;
            }
        }

        /// <summary>
        /// Ustawienie statusu przesyłki
        /// </summary>
        /// <param name="token">Otrzymany token lub pusty (jeżeli pusty to zostaje wywołana metoda PobierzToken)</param>
        /// <param name="id_csk_docelowe">Numer CSK docelowego placówki odbioru</param>
        /// <param name="kod_przesylki">Kod przesyłki</param>
        /// <param name="status">Nowy status</param>
        /// <param name="czy_uszkodzona">Czy przesyłka jest uszkodzona</param>
        /// <param name="errormsg">Komunikat błędu</param>
        /// <returns>0 jeżeli poprawnie, -1 w innym przypadku</returns>
        public int PrzesylkaUstawStatus(string token, string id_csk_docelowe, string kod_przesylki, int status, bool czy_uszkodzona, out string errormsg)
        {
            errormsg = "";
            try
            {
                string localerrormsg = "";
                int ret;

                if (string.IsNullOrEmpty(token))
                {
                    ret = PobierzToken(out token, out localerrormsg);
                    if (ret != 0) throw new Exception(localerrormsg);
                }

                // Posts to SetShippingStatus with a JSON body. The reply body is never read.
                RClient = new PWRESTClient(_url + "api/Exchange/SetShippingStatus");
                RClient.Token = token;

                var request = new StrukturyDanych.RequestPrzesylkaUstawStatus();
                // An empty target CSK or parcel code leaves that request field unassigned instead
                // of sending an empty string.
                if (!string.IsNullOrEmpty(id_csk_docelowe)) request.csk = id_csk_docelowe;
                if (!string.IsNullOrEmpty(kod_przesylki)) request.code = kod_przesylki;
                // isDamaged and status are always assigned, so false and 0 are sent as real
                // values.
                request.isDamaged = czy_uszkodzona;
                request.status = status;
                RClient.RequestContent = new JavaScriptSerializer().Serialize(request);

                try
                {
                    ret = RClient.WykonajMetodePOST(out errormsg);

                    // Success depends only on the POST result code.
                    if (ret == 0)
                    {
                        return 0;
                    }
                    else
                    {
                        return -1;
                    }
                }
                finally
                {
                    RClient.Destroy();
                }
            }
            catch (Exception ex)
            {
                // Uses the same message build-up as the catch in PobierzListePrzesylekDlaPunktu,
                // appending inner messages line by line.
                errormsg = ex.Message;

                if (ex.InnerException != null)
                    if (!string.IsNullOrEmpty(ex.InnerException.Message))
                        errormsg = errormsg + Environment.NewLine + ex.InnerException.Message;

                if (ex.InnerException != null)
                    if (ex.InnerException.InnerException != null)
                        if (!string.IsNullOrEmpty(ex.InnerException.InnerException.Message))
                            errormsg = errormsg + Environment.NewLine + ex.InnerException.InnerException.Message;


                return -1;
            }
        }

        /// <summary>
        /// Fetches the details of one parcel by code from GetShippingDetails and returns the raw
        /// JSON in przesylkaJSON. Token handling and error reporting work as in
        /// PobierzListePrzesylekDlaPunktu.
        /// </summary>
        public int PrzesylkaPobierzInformacje(string token, string kod_przesylki, out string przesylkaJSON, out string errormsg)
        {
            przesylkaJSON = "";
            errormsg = "";

            try
            {
                string localerrormsg = "";
                int ret;

                if (string.IsNullOrEmpty(token))
                {
                    ret = PobierzToken(out token, out localerrormsg);
                    if (ret != 0) throw new Exception(localerrormsg);
                }

                var parameters = HttpUtility.ParseQueryString(string.Empty);
                // The code is not checked for emptiness here, unlike the CSK in
                // PobierzListePrzesylekDlaPunktu. An empty code is still sent, as "code=".
                parameters["code"] = kod_przesylki;
                RClient = new PWRESTClient(_url + "api/Exchange/GetShippingDetails?" + parameters.ToString());
                RClient.Token = token;

                try
                {
                    ret = RClient.WykonajMetodeGET(out errormsg);

                    // As with the list call, an empty body counts as a failure even when the GET
                    // itself succeeded.
                    if (ret == 0 && !string.IsNullOrEmpty(RClient.ResponseContent))
                    {
                        przesylkaJSON = RClient.ResponseContent;

                        return 0;
                    }
                    else
                    {
                        return -1;
                    }
                }
                finally
                {
                    RClient.Destroy();
                }
            }
            catch (Exception ex)
            {
                errormsg = ex.Message;

                if (ex.InnerException != null)
                    if (!string.IsNullOrEmpty(ex.InnerException.Message))
                        errormsg = errormsg + Environment.NewLine + ex.InnerException.Message;

                if (ex.InnerException != null)
                    if (ex.InnerException.InnerException != null)
                        if (!string.IsNullOrEmpty(ex.InnerException.InnerException.Message))
                            errormsg = errormsg + Environment.NewLine + ex.InnerException.InnerException.Message;

                return -1;
            }
        }

        /// <summary>
        /// Tworzy nową przesyłkę i dostarcza ją do danego punktu (placówki)
        /// </summary>
        /// <param name="token">Otrzymany token lub pusty (jeżeli pusty to zostaje wywołana metoda PobierzToken)</param>
        /// <param name="id_przesylki">Numer przesyłki</param>
        /// <param name="id_csk_nad">Numer CSK placówki nadania</param>
        /// <param name="id_csk_odb">Numer CSK placówki odbioru</param>
        /// <param name="typ_przesylki">Typ przesyłki</param>
        /// <param name="zawartosc">Zawartość przesyłki</param>
        /// <param name="uwagi">Uwagi do przesyłki</param>
        /// <param name="kod_opakowania_wielokrotnego">Kod opakowania wielokrotnego</param>
        /// <param name="plomba_1">Plomba 1</param>
        /// <param name="plomba_2">Plomba 2</param>
        /// <param name="errormsg">Komunikat błędu</param>
        /// <returns>0 jeżeli poprawnie, -1 w innym przypadku</returns>
        public int DodajNowaPrzesylke(string token, object id_przesylki, string id_csk_nad, string id_csk_odb, string typ_przesylki, string zawartosc, string uwagi, string kod_opakowania_wielokrotnego, string plomba_1, string plomba_2, out string errormsg)
        {
            errormsg = "";

            try
            {
                string localerrormsg = "";
                int ret;
                // When no token is supplied, a new one is fetched for this call only and is not
                // returned.
                if (string.IsNullOrEmpty(token))
                {                    
                    ret = PobierzToken(out token, out localerrormsg);
                    if (ret != 0) throw new Exception(localerrormsg);
                }

                RClient = new PWRESTClient(_url + "api/Exchange/AddNewShipment");
                RClient.Token = token;

                // The request maps the method's parameters one to one onto the service's field
                // names, and the string fields are passed through without checks.
                StrukturyDanych.NowaPrzesylkaRequest request = new StrukturyDanych.NowaPrzesylkaRequest();
                // id_przesylki is an object and is turned into text with ToString. A null value
                // throws here, and the method reports -1 with the runtime's message.
                request.idExternal = id_przesylki.ToString();
                request.cskShipper = id_csk_nad;
                request.cskRecipient = id_csk_odb;
                request.shippingTypeSymbol = typ_przesylki;
                request.content = zawartosc;
                request.remarks = uwagi;
                request.reusableContainerCode = kod_opakowania_wielokrotnego;
                request.sealPrimary = plomba_1;
                request.sealSecondary = plomba_2;
                // Label generation is always switched off for shipments created here.
                request.generateLabelForShipping = false;

                RClient.RequestContent = new JavaScriptSerializer().Serialize(request);


                try
                {
                    ret = RClient.WykonajMetodePOST(out errormsg);

                    // The reply body is ignored; only the POST result code decides success.
                    if (ret == 0)
                    {
                        return 0;
                    }
                    else
                    {
                        return -1;
                    }
                }
                finally
                {
                    RClient.Destroy();
                }
            }
            catch (Exception ex)
            {
                // Error text is collected from the exception and two inner levels, as in the other
                // methods.
                errormsg = ex.Message;

                if (ex.InnerException != null)
                    if (!string.IsNullOrEmpty(ex.InnerException.Message))
                        errormsg = errormsg + Environment.NewLine + ex.InnerException.Message;

                if (ex.InnerException != null)
                    if (ex.InnerException.InnerException != null)
                        if (!string.IsNullOrEmpty(ex.InnerException.InnerException.Message))
                            errormsg = errormsg + Environment.NewLine + ex.InnerException.InnerException.Message;

                return -1;
            }
        }
        #endregion
    }
}
