using System;

namespace QuaraNor.Gift
{
    public enum DLGTYPE
    {
        PRODUCT_ACK,
        AMOUNT_REQUEST,
        PRODUCT_SELECT,
        PRODUCT_CONFIRM = PRODUCT_ACK,
    }

    /// <summary>
    /// trx_details is null on errors. product_info_dialog is passed null by the web service client.
    /// </summary>
    public delegate void FnTrxEnd(TRX_STATUS trx_status, GIFTAPP_TRXEND? trx_details, ProductInfoDialog product_info_dialog);

    /// <summary>
    /// Gift card operations. Each call starts a new transaction and reports its end through
    /// TrxEndEvent.
    /// </summary>
    public interface IAppGift
    {
        event FnTrxEnd TrxEndEvent;

        /// <summary>
        /// Test połączenia z SelreLin
        /// </summary>
        /// <exception cref="WsBridgeException"></exception>
        /// <returns>Identyfikator terminala</returns>
        string ConnectionTest();

        /// <summary>
        /// Aktywacja karty działką
        /// </summary>
        /// <exception cref="WsBridgeException"></exception>
        void Activation(int amount, string receipt_nr, string pan_number, APPTRX_FLAGS flags = APPTRX_FLAGS.DEAFULT);

        /// <summary>
        /// Sprzedaż produktu podarunkowego
        /// </summary>
        /// <exception cref="WsBridgeException"></exception>
        void Sell(int amount, string receipt_nr, string pan_number, APPTRX_FLAGS flags = APPTRX_FLAGS.DEAFULT);

        /// <summary>
        /// Zasilenie konta
        /// </summary>
        /// <exception cref="WsBridgeException"></exception>
        void Recharge(int amount, string receipt_nr, string pan_number, APPTRX_FLAGS flags = APPTRX_FLAGS.DEAFULT);

        /// <summary>
        /// Unieważnienie transakcji na żądanie operatora / użytkownika
        /// </summary>
        /// <exception cref="WsBridgeException"></exception>
        void Reversal(string pan_number, int STAN, DateTime trx_datetime);

        /// <summary>
        /// Wydruk informacji o aktualnym saldzie karty
        /// </summary>
        /// <exception cref="WsBridgeException"></exception>
        void CardStatus(string pan_number, APPTRX_FLAGS flags = APPTRX_FLAGS.DEAFULT);

        /// <exception cref="WsBridgeException"></exception>
        void PrintReceiptCopy();
    }
}
