using System;
using System.Text;

namespace QuaraNor.Gift
{

    /// <summary>
    /// Parametry zdarzenia transakcji GIFT
    /// </summary>
    public struct GIFTAPP_TRXEND
    {
        /// <summary>
        /// Typ transakcji
        /// </summary>
        public TRXTYPE trx_type;

        /// <summary>
        /// Kwota dokonanej transakcji
        /// </summary>
        public int amount;

        /// <summary>
        /// Numer ewidencyjny transakcji
        /// </summary>
        public int STAN;

        /// <summary>
        /// Numer operatora który obsługiwał transakcję
        /// </summary>
        public int? operator_code;

        /// <summary>
        /// Numer terminala
        /// </summary>
        public string tid;

        /// <summary>
        /// Data i czas wykonania transakcji
        /// </summary>
        public DateTime trx_datetime;

        /// <summary>
        /// Pisemnik z danymi karty
        /// </summary>
        public string pan_number;

        /// <summary>
        /// numer paragonu / dowodu kasowego
        /// </summary>
        public string receipt_nr;

        /// <summary>
        ///  stan punktów po doładowaniu/sprzedaży karty
        /// </summary>
        public int card_balance;

        /// <summary>
        /// data ważności karty
        /// </summary>
        public DateTime card_expiration_date;

        /// <summary>
        /// Multi-line text dump of the event fields, one field per line.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sbuild = new StringBuilder();
            sbuild.AppendFormat(
                  "trx_type:                  {0}\n" +
                  "amount:                    {1}\n" +
                  "STAN:                      {2}\n" +
                  "oper_code:                 {3}\n" +
                  "TID:                       {4}\n" +
                  "trx_datetime:              {5}\n" +
                  "pan_number:                {6}\n" +
                  "receipt_nr:                {7}\n" +
                  "card_balance:              {8}\n" +
                  "card_expiration_date       {9}\n", trx_type, amount, STAN, operator_code, tid, trx_datetime, pan_number, receipt_nr, card_balance, card_expiration_date);
            return sbuild.ToString();
        }

    }

    /// <summary>
    /// Obiekt obsługujący interakcję operatora podczas wdrażania produktu procesu sprzedaży/doładowania karty GIFT
    /// </summary>
    public class ProductInfoDialog : ADecisionDialog
    {
        /// <summary>
        /// Typ dialogu
        /// </summary>
        public DLGTYPE dlg_type;

        /// <summary>
        /// Kwota transakcji
        /// </summary>
        public int amount;

        /// <summary>
        /// Maksymalna kwota transakcji dla danego produktu
        /// </summary>
        public int max_amount;

        /// <summary>
        /// Minimalna kwota transakcji dla danego produktu
        /// </summary>
        public int min_amount;

        /// <summary>
        /// Tablica nazw produktów
        /// </summary>
        public string[] product_names;
        
        /// <summary>
        /// Built only inside the bridge, from product data supplied by the native library during a
        /// GIFT transaction.
        /// </summary>
        internal ProductInfoDialog(uint dialog_id, int timeout) : base(dialog_id, timeout) { }
        
        /// <summary>
        /// The optional first parameter must be a boxed uint or boxed int. A boxed int is unboxed
        /// as uint, so a negative amount arrives as a large value. A non-zero result from the
        /// native decision call becomes an exception.
        /// </summary>
        protected override void SendAnswer(int answer, params object[] parameters)
        {
            uint param = 0;
            if (parameters.Length != 0)
                param = (uint)parameters[0];

            uint err_code = PBWrapper.GiftAppProductDecision((int)dlg_type, dialog_id, answer, param);
            if (err_code != 0)
                throw new PosBridgeException(err_code, "GiftAppProductDecision");
        }

        /// <summary>
        /// Potwierdza wybór opreatora w dialogu GIFTa
        /// </summary>
        public override void Confirm()
        {
            // Each answer method is valid for only one dialog type. Calling the wrong one throws
            // before anything is sent to the library.
            if (dlg_type!=DLGTYPE.PRODUCT_CONFIRM)
                throw new InvalidOperationException("Operacja niedozwolona dla tego typu dialogu");
            SendAnswer(1);
        }

        /// <summary>
        ///  Zatwierdź wybrany produkt GIFT
        /// </summary>
        public void ChooseProduct(int product_id)
        {
            if (dlg_type != DLGTYPE.PRODUCT_SELECT)
                throw new InvalidOperationException("Operacja niedozwolona dla tego typu dialogu");
            // Product ids are 0-based indexes into product_names, while the library expects them
            // 1-based: index 0 is sent as answer 1.
            if (product_id > product_names.Length - 1 || product_id < 0)
                throw new ArgumentOutOfRangeException("Nieprawidłowy identyfikator produktu");
            SendAnswer(product_id + 1);
        }

        /// <summary>
        /// Zatwierdź kwotę doładowania lub sprzedaży. Kwota musi być wewnątrz przedziału &lt;min_amount ,max_amount&gt; 
        /// </summary>
        public void EnterAmount(int amount)
        {
            if (dlg_type != DLGTYPE.AMOUNT_REQUEST)
                throw new InvalidOperationException("Operacja niedozwolona dla tego typu dialogu");
            // The amount is not checked against min_amount or max_amount here; the limits in the
            // summary are left to the library.
            SendAnswer(1, amount);
        }

        public override string ToString()
        {
            StringBuilder sbuild = new StringBuilder();
            sbuild.AppendFormat(
                "dlg_type:                  {0}\n" +
                "decision_timeout:          {1}\n" +
                "amount:                    {2}\n" +
                "max_amount:                {3}\n" +
                "min_amount:                {4}\n",
                dlg_type, decision_timeout, amount, max_amount, min_amount);
            
            sbuild.AppendFormat(
                "product_names              [{0}]\n",
                product_names != null ? product_names.Length : 0);
            // product_names may be null, in which case the dump shows a count of 0 and no entries.
            if (product_names != null)
            {
                for (int i = 0; i < product_names.Length; i++)
                    sbuild.AppendFormat("\t[{0}] - {1}\n", i, product_names[i]);
            }
            return sbuild.ToString();
        }

    }
}
