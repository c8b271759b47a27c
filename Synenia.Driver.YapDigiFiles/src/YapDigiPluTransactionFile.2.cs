using System;

using System.Xml.Serialization;
using Synenia.Driver.YapDigiFiles.Exceptions;

using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Klasa przechowująca dane jednego rekordu z pliku TransactionData.
    /// </summary>
    [Serializable]
    public class YapDigiPluTransactionFile : YapDigiAbstractFile
    {
        /// <summary>
        /// Domyślny konstruktor. Wartości wszystkich pól w obiekcie ustawione są na domyślne. <br />
        /// Reset()
        /// </summary>
        public YapDigiPluTransactionFile()
        {
            // Reset runs here but not in the (recordNumber, flagForDeleting) overload, so that
            // overload leaves TraceabilityCode, ItemCode and ItemName null until they are set.
            this.Reset();
        }

        /// <summary>
        /// Rozszerzony konstruktor pozwalający na zdefiniowanie numeru transakcji oraz flagi oznaczającej przeznaczenie rekordu.
        /// </summary>
        /// <param name="recordNumber">Numer transakcji.</param>
        /// <param name="flagForDeleting">Flaga oznaczająca przeznaczenie rekordu.</param>
        public YapDigiPluTransactionFile(int recordNumber, bool flagForDeleting) :
            base(recordNumber, flagForDeleting) {}

        /// <summary>
        /// Udostępnia zarówno dla odczytu, jak i zapisu numer rekordu oraz numer transakcji.
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber
        {
            get
            {
                // RecordNumber and TransactionNumber share one backing value, so setting either
                // changes the other.
                return this.TransactionNumber;
            }

            // Because this writes TransactionNumber, a base constructor that assigns RecordNumber
            // also fills TransactionNumber.
            protected set 
            {
                this.TransactionNumber = value;                                    
            }
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu numer transakcji.
        /// </summary>
        public int TransactionNumber
        {
            get; set;
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu numer plu.
        /// </summary>
        public int PluNumber
        {
            get; set;
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu cenę jednostkową.
        /// </summary>
        public double UnitPrice
        {
            get; set;
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu wagę.
        /// </summary>
        public double Weight
        {
            get; set;
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu ilość sztuk.
        /// </summary>
        public int Quantity
        {
            get; set;
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu cenę sumaryczną.
        /// </summary>
        public double TotalPrice
        {
            get;
            set;
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu datę i czas transakcji.
        /// </summary>
        public DateTime DateTime
        {
            get;
            set;
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu kod ułatwiający śledzenie pochodzenia zakupionej żywności.
        /// </summary>
        public string TraceabilityCode
        {
            get; set;
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu numer wagi na której została dokonana transakcja.
        /// </summary>
        public int ScaleNumber
        {
            get; set;
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu cenę jednostkową PLU zmienną.
        /// </summary>
        public double BeforePrice
        {
            get; set;
        }


        /// <summary>
        /// Udostępnia do zapisu i odczytu cenę jednostkową PLU zmienną.
        /// </summary>
        public double AfterPrice
        {
            get; set;
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu numer klerka.
        /// </summary>
        public int ClerkNumber
        {
            get; set;
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu kod towaru (GPLU).
        /// </summary>
        public string ItemCode
        {
            get; set;
        }

        /// <summary>
        /// Udostępnia do zapisu i odczytu nazwę towaru (PLU).
        /// </summary>
        public YapDigiDeviceString ItemName
        {
            get; set;
        }

        /// <summary>
        /// Resetuje wartości wszystkich pól do wartości domyślnych.
        /// </summary>
        public override void Reset()
        {
            // Reset clears TransactionNumber, so RecordNumber reads 0 afterwards as well.
            this.TransactionNumber = 0;            
            this.TotalPrice = 0;
            this.UnitPrice = 0;
            this.Weight = 0;
            this.TraceabilityCode = string.Empty;
            this.Quantity = 0;
            this.PluNumber = 0;
            // DateTime.MinValue stands for "no transaction time yet", since DateTime cannot be
            // null.
            this.DateTime = DateTime.MinValue;
            this.ScaleNumber = 0;
            this.BeforePrice = 0;
            this.AfterPrice = 0;
            this.ClerkNumber = 0;
            this.ItemCode = string.Empty;
            // A fresh instance is created on every reset, so no two records share one ItemName
            // object.
            this.ItemName = new YapDigiDeviceString();
        }
    }
}
