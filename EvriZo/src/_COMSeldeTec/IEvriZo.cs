/*
 * Declares a COM-facing interface with a fixed Guid. It covers the library version, time
 * synchronisation from a time server, folder and file permissions, web-service calls that exchange
 * XML or strings, sending mail, an internet availability check, XML validation against an XSD
 * file, SFTP upload, a COM port service, and four parcel operations that share the same set of
 * output strings. Every member except WersjaBiblioteki returns an int, and results and error text
 * come back through out parameters. The interface holds no state, and none of its declarations
 * require calls in any particular order.
 */
using System;
using System.Runtime.InteropServices;

namespace _COMSeldeTec
{
    /// <summary>
    /// The fixed Guid gives the interface a stable identity for COM clients, so changing it breaks
    /// callers bound to the old identifier. Adding members anywhere but the end, or reordering
    /// them, changes the layout that early-bound clients expect.
    /// </summary>
    [Guid("7E3F1209-0498-481D-BF9D-7279779A54BD")]
    public interface IEvriZo
    {
        /// <summary>
        /// This is the only member that returns a string rather than an int, and it takes no
        /// parameters.
        /// </summary>
        string WersjaBiblioteki();

        /// <summary>
        /// The synchronised time is returned only through Czas, and no error text comes back.
        /// SynchronizujCzas2 below adds error outputs.
        /// </summary>
        int SynchronizujCzas(string TimeServer, out DateTime Czas);

        int UstawUprawnieniaPelneFolder(string Path);

        int UstawUprawnieniaPelnePlik(string NazwaPliku);

        int Payback_WykonajMetode(string str_in, out string str_out, out string err);

        int Kex_WS_WykonajMetode(string xmlIn, out string xmlOut, out string errMsg);

        /// <summary>
        /// Sender and recipient addresses, server address and credentials all travel as plain
        /// strings. errMsg is the only output.
        /// </summary>
        int SendMail(string MailAdresesFrom, string MailAdresesTo, string Body, string Subject, 
                              string MailServerIP, string User, string Password, out string errMsg);


        int SynchronizujCzas2(string TimeServer,	//Serwer NTP/SNTP
                                  out DateTime Czas ,   //Czas odczytany z NTP/SNTP
                                  out string ErrMsg,         //Wiadomość informująca o błędzie
                                  out string InnerException  //Wiadomość informująca o dodatkowym błędzie (jeśli wystąpił)
                                                                                              
                                  );

        /// <summary>
        /// Availability is reported through the bool out parameter, separately from the int result,
        /// alongside two error strings.
        /// </summary>
        int GetIsInternetAvailable(string WWWAdress,
                                   out bool IsInternetAvailable,
                                   out string ErrMsg,
                                   out string InnerException
                                  );

        /// <summary>
        /// Both inputs are file paths rather than XML content, and the outcome text is returned in
        /// message.
        /// </summary>
        int XMLValidation(string xml_path,
                          string xsd_path,
                          out string message);

        int GService_WS_WykonajMetode(string xmlIn,
                           out string xmlOut,
                           out string errMsg
                            );

        /// <summary>
        /// Seven parameters come in, and ErrMsg is the only output.
        /// </summary>
        int SFTP_PrzeslijPlik(
                   string AdresIP,
                   string Uzytkownik,
                   string Haslo,
                   string OdciskPalca,
                   string FolderZdalny,
                   string SciezkaNazwaPliku,
                   out string ErrMsg
                );

        /// <summary>
        /// In C#, long is 64-bit, so a COM caller must pass a 64-bit value here.
        /// </summary>
        int COMPortObslugaDF(long UchwytProcPodlaczenia);

        int COMPortServiceStop();

        /// <summary>
        /// This and the next three parcel methods end with the same five out strings: URL, JSONIn,
        /// JSONOut, XMLOut and Komunikat. Callers can therefore handle the results the same way.
        /// </summary>
        int PocztaWewnetrzna_ListaPrzesylek(string adresURL,
                                            string nazwa_uzytkownika,
                                            string haslo,
                                            string IDCSKPunktu,
                                            out string URL,
                                            out string JSONIn,
                                            out string JSONOut,
                                            out string XMLOut,
                                            out string Komunikat);



        int PocztaWewnetrzna_PobierzInfoOprzesylce(
                                                   string adresURL,
                                                   string nazwa_uzytkownika,
                                                   string haslo,
                                                   string KodPrzesylki,
                                                   out string URL,
                                                   out string JSONIn,
                                                   out string JSONOut,
                                                   out string XMLOut,
                                                   out string Komunikat);



        /// <summary>
        /// The bool czy_uszkodzona is marshalled to COM callers as VARIANT_BOOL by default.
        /// </summary>
        int PocztaWewnetrzna_PrzesylkaUstawStatus(
                                                  string adresURL,
                                                  string nazwa_uzytkownika,
                                                  string haslo,
                                                  string id_csk_docelowe,
                                                  string kod_przesylki,
                                                  int status,
                                                  bool czy_uszkodzona,
                                                  out string URL,
                                                  out string JSONIn,
                                                  out string JSONOut,
                                                  out string XMLOut,
                                                  out string Komunikat);


        /// <summary>
        /// Because id_przesylki is typed object, COM marshals it as a VARIANT. Callers may
        /// therefore pass values of different types.
        /// </summary>
        int PocztaWewnetrzna_DodajNowaPrzesylke(
                                                string adresURL,
                                                string nazwa_uzytkownika,
                                                string haslo,
                                                object id_przesylki,
                                                string id_csk_nad,
                                                string id_csk_odb,
                                                string typ_przesylki,
                                                string zawartosc,
                                                string uwagi,
                                                string kod_opakowania_wielokrotnego,
                                                string plomba_1,
                                                string plomba_2,
                                                out string URL,
                                                out string JSONIn,
                                                out string JSONOut,
                                                out string XMLOut,
                                                out string Komunikat
                                                );

        /// <summary>
        /// The address and attachment lists are each passed as a single string. komunikat is the
        /// only output.
        /// </summary>
        int GenerujEmailIOtworzWKlienciePocztowym(
                                              string FListAdresatow,

                                              string FTemat,

                                              string FTresc,

                                              string FListZalacznikow,

                                              string FEmailNadawcy,

                                              out string komunikat);






    }


}
