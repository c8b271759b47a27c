/*
 * Carries a native POS bridge result code and the name of the API procedure that returned it, and
 * turns the code into a Polish message. Codes are mapped onto FN_RES only when they match a
 * defined member, and otherwise stay UNSPECIFIED.
 */
using System;

namespace QuaraNor
{
    public class PosBridgeException : Exception
    {
        /// <summary>
        /// Implicit values run OK 0 to INCORRECT_PARAMS 4, then RESOURCES_ERROR 8, ERROR 9 and
        /// NOINIT 10, so codes 5 to 7 have no member.
        /// </summary>
        public enum FN_RES
        {
            OK,
            TIMEOUT,
            POS_BROKEN_DATA,
            POS_BINDED,
            INCORRECT_PARAMS,
            RESOURCES_ERROR = 8,
            ERROR,
            NOINIT,
            UNSPECIFIED = -1
        }

        private FN_RES fn_res = FN_RES.UNSPECIFIED;
        private string APIProcedure;

        internal PosBridgeException(uint error_code, string APIProcedure)
        {
            this.APIProcedure = APIProcedure;

            // The code is cast to int before the lookup. For example, 9 becomes ERROR, while 5 is
            // not defined and leaves fn_res at UNSPECIFIED.
            if (Enum.IsDefined(typeof(FN_RES), (int)error_code))
                fn_res = (FN_RES)error_code;
        }

        public FN_RES GetErrorCode
        {
            get { return fn_res; }
        }

        public string GetAPIProcedure
        {
            get { return APIProcedure; }
        }

        public override string Message
        {
            get
            {
                string msg;
                switch (fn_res)
                {
                    case FN_RES.TIMEOUT:
                        msg = "Nastąpił timeout wywołania";
                        break;
                    case FN_RES.POS_BROKEN_DATA:
                        msg = "Nieprawidłowe dane odesłane przzez terminal POS";
                        break;
                    case FN_RES.POS_BINDED:
                        msg = "Terminal wywłaszczony przez innego hosta";
                        break;
                    case FN_RES.INCORRECT_PARAMS:
                        msg = "Nieprawidłowe parametry przekazane do funkcji";
                        break;
                    case FN_RES.RESOURCES_ERROR:
                        msg = "Błąd dostępu do zasobów systemowych";
                        break;
                    case FN_RES.ERROR:
                        msg = "Ogólny błąd wywołania";
                        break;
                    case FN_RES.NOINIT:
                        msg = "biblioteka niezainicjowana";
                        break;
                    case FN_RES.UNSPECIFIED:
                        msg = "Błąd niezdefiniowany";
                        break;
                    // Every member except OK has its own case, so only OK reaches here, and its
                    // text comes back without the procedure prefix.
                    default:
                        return "Nieznany błąd";
                }

                // For example, code 8 from procedure name gives "[name] Błąd dostępu do zasobów
                // systemowych".
                return String.Format("[{0}] {1}", APIProcedure, msg);
            }
        }

    }
}
