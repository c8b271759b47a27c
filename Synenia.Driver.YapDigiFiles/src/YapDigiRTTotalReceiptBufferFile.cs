/*
 * Holds one receipt-total buffer record as a flat set of mutable totals, payment, tax,
 * customer-point and order values, built on YapDigiAbstractFile. Its position is kept in a private
 * index that must be positive whenever it is assigned through RecordIndex, and the base type's
 * RecordNumber is routed to that same index. Reset returns every value to a blank state: it writes
 * the index field directly so the positive check is not triggered, and it gives Payments and Taxes
 * fresh empty lists. The parameterless and index-taking constructors run Reset first, while the
 * constructors taking a record number and flags only call the base constructors.
 */
using System;
using System.Collections.Generic;

using System.Xml.Schema;
using System.Xml.Serialization;


using Synenia.Driver.YapDigiFiles.Exceptions;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Marked Serializable and given a public parameterless constructor, which XmlSerializer
    /// requires; that constructor resets every value before stored elements are applied, so an
    /// element absent from the XML keeps its Reset value.
    /// </summary>
    [Serializable]
    public class YapDigiRTTotalReceiptBufferFile : YapDigiAbstractFile
    {
        #region "Constructor"

        // Yapı kurulması sırasında yapılacak olan işlemler[
        public YapDigiRTTotalReceiptBufferFile()
            : base()
        {
            // Reset leaves recordIndex at 0, a value the RecordIndex setter itself would reject,
            // so an object made here reports RecordNumber 0 until a positive index is assigned.
            this.Reset();
        }

        /// <summary>
        /// Passes the record number and delete flag to the base constructor and does nothing more
        /// here, so the initial values of Payments, Taxes and the strings depend on the base
        /// constructor; calling Reset afterwards gives the blank state but also sets the index back
        /// to 0.
        /// </summary>
        public YapDigiRTTotalReceiptBufferFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        /// <summary>
        /// Same as the two-flag form, with the corrupted flag also forwarded to the base
        /// constructor.
        /// </summary>
        public YapDigiRTTotalReceiptBufferFile(int recordNumber, bool flagForDeleting, bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted)
        {
        }

        /// <summary>
        /// Implicitly runs the base parameterless constructor, then Reset, then the checked setter:
        /// an index of 5 yields a blank record with RecordNumber 5, while 0 or a negative value
        /// throws YapDigiFileInvalidFieldValueException after Reset has already run.
        /// </summary>
        public YapDigiRTTotalReceiptBufferFile(int recordIndex)
        {
            // Reset has to come before the assignment because it writes recordIndex to 0 and would
            // otherwise overwrite the index just set.
            this.Reset();
            this.RecordIndex = recordIndex;
        }
        // Yapı kurulması sırasında yapılacak olan işlemler]         
        #endregion

        #region "Properties"

        private int recordIndex;

        // Kayıt Numarasını Al
        [XmlIgnore]
        public override int RecordNumber 
        {
            // The override has no storage of its own: reads and writes pass through RecordIndex,
            // so a protected write of 0 or less throws just as a public one does. XmlIgnore keeps
            // it out of XML, so the value appears there only as RecordIndex.
            get { return RecordIndex; }
            protected set { RecordIndex = value; }
        }

        public int RecordIndex
        {
            get { return recordIndex; }
            set
            {
                // Only strictly positive values are stored. The exception is given
                // this.RecordNumber, which still returns the old index rather than the rejected
                // value: with index 7, assigning -1 reports 7 and leaves the index at 7. During
                // XML deserialization a stored RecordIndex of 0 makes this setter throw.
                if (value > 0)
                    recordIndex = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "RecordIndex");
            }
        }


        public int TotalNominalTransaction
        {
            get;
            set;
        }

        public int ReceiptBufferStatus1
        {
            get;
            set;
        }

        public int TotalActualTransaction
        {
            get;
            set;
        }

        public int TotalRefundTransaction
        {
            get;
            set;
        }

        /// <summary>
        /// Reset sets this to an empty string rather than null, as it also does for TotalBarcode
        /// and OrderReferenceNumber.
        /// </summary>
        public string TotalClerkName
        {
            get;
            set;
        }

        public int StatusB
        {
            get;
            set;
        }

        public int TotalWeight
        {
            get;
            set;
        }

        public int TotalQuantity
        {
            get;
            set;
        }

        /// <summary>
        /// Amounts and percentages from here on are held as double; Reset sets each to 0.0, and
        /// nothing in this class rounds them.
        /// </summary>
        public double SubtotalGrossAmount
        {
            get;
            set;
        }

        public double SubtotalNetAmount
        {
            get;
            set;
        }

        public double TotalPriceWithTax
        {
            get;
            set;
        }

        public double TotalAmountOfAddOnTax
        {
            get;
            set;
        }

        public double TotalAmountOfVatTax
        {
            get;
            set;
        }

        public double SubtotalDiscountAmount
        {
            get;
            set;
        }

        public double SubtotalDiscountPercentage
        {
            get;
            set;
        }

        public double SubtotalItemDiscountAmount
        {
            get;
            set;
        }

        public double SubtotalItemDiscountRemainer
        {
            get;
            set;
        }

        public double TotalAmountOfRebate
        {
            get;
            set;
        }

        public double TotalCashReceived
        {
            get;
            set;
        }

        public int TotalCountOfCashPayment
        {
            get;
            set;
        }

        public double TotalValueOfCheques
        {
            get;
            set;
        }

        public int TotalCountOfCheques
        {
            get;
            set;
        }

        public double TotalValueOfVoucher
        {
            get;
            set;
        }

        public int TotalCountOfVoucher
        {
            get;
            set;
        }

        public int FloatCustomerNumber
        {
            get;
            set;
        }

        public int FloatCustomerTable
        {
            get;
            set;
        }

        public double TotalValueOfCredit
        {
            get;
            set;
        }

        public int TotalCountOfCredit
        {
            get;
            set;
        }

        // Toplam işlemlerinde kullanılacak zaman [
        public DateTime TotalRealTime
        {
            // Reset sets this to DateTime.MinValue, so a freshly reset record carries that minimum
            // date here, and likewise in DeliveryDateTime.
            get;
            set;
        }
        // Toplam işlemlerinde kullanılacak zaman ]

        public int TotalRealTimeClerk
        {
            get;
            set;
        }

        public int TotalRealTimeRCTIndex
        {
            get;
            set;
        }

        public int TotalRealTimeScaleNumber
        {
            get;
            set;
        }

        public double TotalTenderAmount
        {
            get;
            set;
        }

        public double TotalChangeAmount
        {
            get;
            set;
        }

        public double TotalDiscountAmount
        {
            get;
            set;
        }

        public double TotalNetAmount
        {
            get;
            set;
        }

        public int TotalNumberOfCustomer
        {
            get;
            set;
        }

        public string TotalBarcode
        {
            get;
            set;
        }

        public double TotalEFTChange
        {
            get;
            set;
        }

        public int TotalEFTChangeNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Kept apart from Payments; no code in this class ties this number to Payments.Count, so
        /// the two can disagree if only one of them is updated.
        /// </summary>
        public int TotalPaymentNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Reset replaces this with a new empty list rather than clearing the existing one, so a
        /// list reference taken before Reset keeps its old items. The setter accepts any list,
        /// including null.
        /// </summary>
        public List<YapDigiPayment> Payments
        {
            get;
            set;
        }

        public int CreditRecordNumber
        {
            get;
            set;
        }

        /// <summary>
        /// Treated like Payments, with a fresh empty list on each Reset; nothing here keeps its
        /// contents in step with TotalAmountOfVatTax or TotalAmountOfAddOnTax.
        /// </summary>
        public List<YapDigiTax> Taxes
        {
            get;
            set;
        }

        public int TotalBonusPoint
        {
            get;
            set;
        }

        public int CustomerCode
        {
            get;
            set;
        }

        public int CustomerStatus
        {
            get;
            set;
        }

        public int CustomerCoupon1
        {
            get;
            set;
        }

        public int CustomerCoupon2
        {
            get;
            set;
        }

        public int CustomerAddedPoints
        {
            get;
            set;
        }

        public int CustomerSubtractedPoints
        {
            get;
            set;
        }

        public int CustomerPoints
        {
            get;
            set;
        }

        public int CustomerMultiplierPointsPLU
        {
            get;
            set;
        }

        public double CustomerMultiplierPointsTotalPrice
        {
            get;
            set;
        }

        public double CustomerDiscount
        {
            get;
            set;
        }

        // Üye no ile bulunun puan 
        public int PointsOnTotal
        {
            get;
            set;
        }

        public DateTime DeliveryDateTime
        {
            get;
            set;
        }

        // Kullanılan puan
        public int UsedPoints
        {
            get;
            set;
        }

        // Peşin Sipariş satışta geçirilen numara
        public string OrderReferenceNumber
        {
            get;
            set;
        }

        // Peşin Sipariş satışta geçirilen numara
        public int OrderNumber
        {
            get;
            set;
        }

        // Kaç kere kaydedildi sayaç
        public int NumberOfSaveForOrder
        {
            get;
            set;
        }

        // Kaç kere Kupon yazdırıldı sayaç
        public int NumberOfCouponPrinted
        {
            get;
            set;
        }

        // Sipariş tipi Normal/Peşin/AcıkSipariş
        public int OrderType
        {
            get;
            set;
        }

        // Msg Yazı tipi
        public int MessageLinkType
        {
            get;
            set;
        }

        // Msg Yazı tablosundaki indeks
        public int MessageLinkRecordNumber
        {
            get;
            set;
        }

        public int CustomerTotalStatus
        {
            get;
            set;
        }


        // Yapı değerlerinin ilk değere dönüş işlemleri yapılması [ 
        public override void Reset()
        {
            // The backing field is written directly because assigning 0 through RecordIndex would
            // throw; as a result Reset also clears any index set earlier, and a reset record
            // reports RecordNumber 0.
            this.recordIndex = 0;
            this.TotalNominalTransaction = 0;
            this.ReceiptBufferStatus1 = 0;
            this.TotalActualTransaction = 0;
            this.TotalRefundTransaction = 0;
            this.TotalClerkName = string.Empty;
            this.StatusB = 0;
            this.TotalWeight = 0;
            this.TotalQuantity = 0;
            this.SubtotalGrossAmount = 0.0;
            this.SubtotalNetAmount = 0.0;
            this.TotalPriceWithTax = 0.0;
            this.TotalAmountOfAddOnTax = 0.0;
            this.TotalAmountOfVatTax = 0.0;
            this.SubtotalDiscountAmount = 0.0;
            this.SubtotalDiscountPercentage = 0.0;
            this.SubtotalItemDiscountAmount = 0.0;
            this.SubtotalItemDiscountRemainer = 0.0;
            this.TotalAmountOfRebate = 0.0;
            this.TotalCashReceived = 0.0;
            this.TotalCountOfCashPayment = 0;
            this.TotalValueOfCheques = 0.0;
            this.TotalCountOfCheques = 0;
            this.TotalValueOfVoucher = 0.0;
            this.TotalCountOfVoucher = 0;
            this.FloatCustomerNumber = 0;
            this.FloatCustomerTable = 0;
            this.TotalValueOfCredit = 0.0;
            this.TotalCountOfCredit = 0;
            // DateTime.MinValue is the same value as default(DateTime).
            this.TotalRealTime = DateTime.MinValue;
            this.TotalRealTimeClerk = 0;
            this.TotalRealTimeRCTIndex = 0;
            this.TotalRealTimeScaleNumber = 0;
            this.TotalTenderAmount = 0.0;
            this.TotalChangeAmount = 0.0;
            this.TotalDiscountAmount = 0.0;
            this.TotalNetAmount = 0.0;
            this.TotalNumberOfCustomer = 0;
            this.TotalBarcode = string.Empty;
            this.TotalEFTChange = 0.0;
            this.TotalEFTChangeNumber = 0;
            this.TotalPaymentNumber = 0;
            this.Payments = new List<YapDigiPayment>();
            this.CreditRecordNumber = 0;
            this.Taxes = new List<YapDigiTax>();
            this.TotalBonusPoint = 0;
            this.CustomerCode = 0;
            this.CustomerStatus = 0;
            this.CustomerCoupon1 = 0;
            this.CustomerCoupon2 = 0;
            this.CustomerAddedPoints = 0;
            this.CustomerSubtractedPoints = 0;
            this.CustomerPoints = 0;
            this.CustomerMultiplierPointsPLU = 0;
            this.CustomerMultiplierPointsTotalPrice = 0.0;
            this.CustomerDiscount = 0.0;
            this.PointsOnTotal = 0;
            this.DeliveryDateTime = DateTime.MinValue;
            this.UsedPoints = 0;
            this.OrderReferenceNumber = string.Empty;
            this.OrderNumber = 0;
            this.NumberOfSaveForOrder = 0;
            this.NumberOfCouponPrinted = 0;
            this.OrderType = 0;
            this.MessageLinkType = 0;
            this.MessageLinkRecordNumber = 0;
            // Every property declared in this class is assigned above; a property added later
            // needs its own line here, or a reused instance keeps its previous value after Reset.
            this.CustomerTotalStatus = 0;
        }
        // Yapı değerlerinin ilk değere dönüş işlemleri yapılması ]         
        #endregion
    }
}
