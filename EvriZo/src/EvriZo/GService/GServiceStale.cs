/*
 * Holds the shared constants for the shipping service wrapper: method ids that pick the operation,
 * numbered error message templates, and the error codes the service returns.
 */
using System;

namespace EvriZo.GService
{
    public abstract class GServiceStale
    {
        // GModul
        public const int GEIS_METODA_PRZESYLKA_PARCEL_ZAMOWIENIE = 1;
        /// <summary>
        /// These ids are matched against IdMetody by the switch in GeisService.ExecuteMethod. Each
        /// value selects exactly one case, so they must stay distinct.
        /// </summary>
        public const int GEIS_METODA_PRZESYLKA_PARCEL_EKSPEDYCJA = 5;
        public const int GEIS_METODA_ETYKIETA = 2;

        public const int GEIS_METODA_LIST_PRZEWOZOWY = 3;
        public const int GEIS_METODA_IS_HEALTHY = 4;

        /// <summary>
        /// ParseException puts this separator between the messages of nested exceptions.
        /// </summary>
        public const string INNER_EXCEPT = "=== Inner Exception ===";
        /// <summary>
        /// Placeholder {0} receives the message of the deserialization failure and {1} a message
        /// taken from its inner exception.
        /// </summary>
        public const string ERR_DESERIALIZE_OBJECT = "Deserializacja dokumentu XML do obiektu nie powiodła się.\r\nDokument nie zawiera oczekiwanych elementów lub elementy nie zawierają oczekiwanych wartości.\r\n{0}\r\n{1}.\r\nUruchom ponownie iDetal, jeśli błąd będzie się powtarzał skontaktuj się z Help-Desk Dravodor.\r\n";
        /// <summary>
        /// This is thrown with number 100 when the incoming request XML cannot be turned into
        /// GeisClientRequest2.
        /// </summary>
        public const Int32 ERR_NR_DESERIALIZE_OBJECT_CLIENT_EXEC = 100;

        public const string ERR_NIEOCZEKIWANA_NAZWA_METODY = "Nieoczekiwana nazwa metody WSKex";
        /// <summary>
        /// This is thrown with number 101 when IdMetody matches none of the known method ids.
        /// </summary>
        public const Int32 ERR_NR_NIEOCZEKIWANA_NAZWA_METODY = 101;

        /// <summary>
        /// Each ERR_NR_ number in the 300 range pairs with the ERR_MSG_ template below it. Every
        /// template takes the service's error code as {0} and its error message as {1}.
        /// </summary>
        public const int ERR_NR_NIEOCZEKIWANY_BLAD_PICKUP = 300;
        public const string ERR_MSG_NIEOCZEKIWANY_BLAD_PICKUP = "Wystąpił nieoczekiwany błąd podczas wywołania metody web service CreatePickUp:\r\nNumer: {0}\r\nBłąd: {1}";

        public const int ERR_NR_NIEOCZEKIWANY_BLAD_INSERT_ORDER = 301;
        public const string ERR_MSG_NIEOCZEKIWANY_BLAD_INSERT_ORDER = "Wystąpił nieoczekiwany błąd podczas wywołania metody web service InsertOrder:\r\nNumer: {0}\r\nBłąd: {1}";

        public const int ERR_NR_NIEOCZEKIWANY_BLAD_GET_LABEL = 302;
        public const string ERR_MSG_NIEOCZEKIWANY_BLAD_GET_LABEL = "Wystąpił nieoczekiwany błąd podczas wywołania metody web service GetLabel:\r\nNumer: {0}\r\nBłąd: {1}";

        public const int ERR_NR_NIEOCZEKIWANY_BLAD_GET_PICKUP_LIST = 303;
        public const string ERR_MSG_NIEOCZEKIWANY_BLAD_GET_PICKUP_LIST = "Wystąpił nieoczekiwany błąd podczas wywołania metody web service GetPickupList:\r\nNumer: {0}\r\nBłąd: {1}";

        public const int ERR_NR_NIEOCZEKIWANY_BLAD_PICKUP_EKSPEDYCJA = 304;
        public const string ERR_MSG_NIEOCZEKIWANY_BLAD_PICKUP_EKSPEDYCJA = "Wystąpił nieoczekiwany błąd podczas wywołania metody web service CreatePickUp(ekspedycja):\r\nNumer: {0}\r\nBłąd: {1}";

        public const int ERR_NR_NIEOCZEKIWANY_BLAD_INSERT_EXPORT = 305;
        public const string ERR_MSG_NIEOCZEKIWANY_BLAD_INSERT_EXPORT = "Wystąpił nieoczekiwany błąd podczas wywołania metody web service InsertExport:\r\nNumer: {0}\r\nBłąd: {1}";

        /// <summary>
        /// The service's error codes are compared as strings, so "0000" and "0" are different
        /// values. Both pickup steps also accept "3000" as a pass.
        /// </summary>
        public const string GEIS_ERROR_NUMBER_PICKUP_ALREADY_EXISTS = "3000";
        public const string GEIS_ERROR_NUMBER_OK = "0000";
        public const string GEIS_ERROR_NUMBER_OK_2 = "0";
    }

}
