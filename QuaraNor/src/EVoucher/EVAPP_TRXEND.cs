using System;
using System.Text;

namespace QuaraNor.EVoucher
{
        /// <summary>
        /// Parametry zdarzenia Trx End
        /// </summary>
        public struct EVAPP_TRXEND
        {
            /// <summary>
            /// Kwota doładowania, sprzedaży lub zwrotu karty
            /// </summary>
            public int? amount;

            /// <summary>
            /// Numer kolejny transakcji 
            /// </summary>
            public int STAN;

            /// <summary>
            /// Numer operatora
            /// </summary>
            public int operator_code;

            /// <summary>
            /// Numer terminala
            /// </summary>
            public string tid;

            /// <summary>
            /// Data i godzina operacji
            /// </summary>
            public DateTime trx_datetime;
            /// <summary>
            /// Metoda płatności
            /// </summary>
            public PAYMENT_METHOD pay_method;

            /// <summary>
            /// Nr odpowiedzi bankowej
            /// </summary>
            public string charge_code;

            /// <summary>
            /// Nazwa firmy (dostawcy bona)
            /// </summary>
            public string exhibitor_name;

            /// <summary>
            /// Nazwa oferty
            /// </summary>
            public string coupon_name;

            /// <summary>
            /// Numer seryjny bona
            /// </summary>
            public string coupon_sn;

            /// <summary>
            ///  Data ostatecznej realizacji / ważności bona
            /// </summary>
            public DateTime? expired_date;
             
            /// <summary>
            /// Included in the dump as the last line.
            /// </summary>
            public string footer_text;

            /// <summary>
            /// Multi-line text dump of the result. A null amount or expired_date prints as an empty
            /// value.
            /// </summary>
            public override string ToString()
            {
                StringBuilder sbuild = new StringBuilder();
                sbuild.AppendFormat(
                      "amount         {0}\n" +
                       "STAN           {1}\n" +
                       "operator_code  {2}\n" +
                       "tid            {3}\n" +
                       "trx_datetime   {4}\n" +
                       "pay_method     {5}\n" +
                       "charge_code    {6}\n" +
                       "exhibitor_name {7}\n" +
                       "coupon_name    {8}\n" +
                       "coupon_sn      {9}\n" +
                       "expired_date   {10}\n" +
                       "footer_text    {11}\n", amount, STAN, operator_code, tid, trx_datetime, pay_method, charge_code, exhibitor_name, coupon_name, coupon_sn, expired_date, footer_text);
                return sbuild.ToString();
            }
        }

    }
