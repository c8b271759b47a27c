using System;

namespace QuaraNor.Loyalty {
    /// <summary>
    /// Transaction kinds reported in LOYAPP_TRXEND.
    /// </summary>
    public enum TRXTYPE {
        ADD_POINTS = 1,
        CORRECTION = 2,
        PRIZE_DELIVERY = 3,
        POINTS_TRANSFER = 4,
    }

    public delegate void FnTrxEnd(TRX_STATUS trx_status, LOYAPP_TRXEND? trx_details);

    /// <summary>
    /// Loyalty card operations. All are asynchronous except FetchCardData, which blocks until the
    /// reply arrives or the timeout expires.
    /// </summary>
    public interface IAppLoyalty {
        event FnTrxEnd TrxEndEvent;

        /// <summary>
        /// Test połączenia z SelreLin
        /// </summary>
        /// <exception cref="WsBridgeException"></exception>
        /// <returns>Identyfikator terminala</returns>
        string ConnectionTest();

        /// <summary>
        /// Naliczanie punktów
        /// </summary>
        /// <exception cref="WsBridgeException"></exception>
        void AddPoints(string pan, int amount, string receipt_number, int? points_qty, APPTRX_FLAGS flags = APPTRX_FLAGS.DEAFULT);

        /// <summary>
        /// Korekta (np. zwrot)
        /// </summary>
        /// <exception cref="WsBridgeException"></exception> 
        void Correction(string pan, int amount, string receipt_number, int points_qty, APPTRX_FLAGS flags = APPTRX_FLAGS.DEAFULT);

        /// <summary>
        /// Wydanie nagrody fizycznej
        /// </summary>
        /// <exception cref="WsBridgeException"></exception>
        void PrizeDelivery(string pan, int prize_qty, int? points_qty, string prize_name, string ext_prize_id, APPTRX_FLAGS flags = APPTRX_FLAGS.DEAFULT);

        /// <summary>
        /// Przenoszenie punktów
        /// </summary>
        /// <exception cref="WsBridgeException"></exception>
        void PointsTransfer(int points_qty, APPTRX_FLAGS flags = APPTRX_FLAGS.DEAFULT);

        /// <summary>
        /// Przeglądanie danych karty lojalnościowj
        /// </summary>
        /// <exception cref="WsBridgeException"></exception>
        /// <exception cref="System.TimeoutException">Upłynął timeout operacji.</exception>
        /// <param name="pan">opcjonalny numer PAN - zostanie zignorowany w konfiguracji bez wymagań ręcznego podawania PAN</param>
        /// <param name="card_data">Struktura wyjściowa z danymi karty. Tylko w przypadku TRX_STATUS.OK </param>
        /// <param name="timeout">opcjonalny timeout operacji w sekundach</param>
        TRX_STATUS FetchCardData(string pan, out LOYAPP_CARDDATA card_data, int? timeout = null);

        /// <exception cref="WsBridgeException"></exception>
        void PrintReceiptCopy();

        PRIZE_ITEM[] GetPrizeList();
        REPORT_TYPE_ITEM[] GetReportList();
        string[] GetReport(int report_id, DateTime? date_from, DateTime? date_to);
    }
}
