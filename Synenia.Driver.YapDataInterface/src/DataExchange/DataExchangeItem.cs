/*
 * Holds three string values for one exchange entry on top of what ExchangeBase supplies, as plain
 * get/set properties over private fields with no validation or conversion.
 */
using Exchange;

namespace DataExchange
{
    /// <summary>
    /// Reprezentuje wpis wymiany danych
    /// </summary>
    internal class DataExchangeItem : ExchangeBase
    {
        private string _DaneWej;

        private string _DaneWyj;

        private string _SemaforWyj;

        /// <summary>
        /// Inicjalizuje wartości początkowe obiektu
        /// </summary>
        public DataExchangeItem()
        {
            // Starting every field as an empty string means a new item returns empty strings, not
            // null, until a setter runs; the setters store whatever they are given, null included.
            this._DaneWej = string.Empty;
            this._DaneWyj = string.Empty;
            this._SemaforWyj = string.Empty;
        }


        /// <summary>
        /// Dane wejściowe
        /// </summary>
        public string DaneWej
        {
            get
            {
                return this._DaneWej;
            }
            set
            {
                this._DaneWej = value;
            }
        }


        /// <summary>
        /// Dane wyjściowe
        /// </summary>
        public string DaneWyj
        {
            get
            {
                return this._DaneWyj;
            }
            set
            {
                this._DaneWyj = value;
            }
        }


        /// <summary>
        /// Semafor wyjściowy
        /// </summary>
        public string SemaforWyj
        {
            get
            {
                return this._SemaforWyj;
            }
            set
            {
                this._SemaforWyj = value;
            }
        }
    }
}
