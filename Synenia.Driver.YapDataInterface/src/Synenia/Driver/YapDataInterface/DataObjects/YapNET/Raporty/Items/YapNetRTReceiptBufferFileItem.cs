/*
 * Represents one record of a receipt buffer file as 26 auto-properties. Prices and amounts are
 * double and counters and identifiers are int, alongside EAN text, an IP address string and a
 * transaction time. The constructor sets every property to a neutral value, and nothing validates
 * or derives any field. Figures such as PriceAfterDiscountAndTax are never computed here from
 * UnitPrice or Quantity and must be assigned by the caller.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty.Items
{
    using System;

    public sealed class YapNETRTReceiptBufferFileItem : IYapNetRTReceiptBufferFileItem
    {
        public YapNETRTReceiptBufferFileItem()
            : base()
        {
            // Numeric properties get 0, unlike the -1 defaults in the playlist log item, so an
            // unset price or counter reads the same as a real zero.
            this.ActualPrice = 0;

            this.ClerkNumber = 0;

            this.DepartmentNumber = 0;

            // EANData and IPAddress are the only properties whose start value differs from the CLR
            // default, since the zeros and DateTime.MinValue match default(T).
            this.EANData = "";

            this.GroupTotalAmount = 0;

            this.IPAddress = "";

            this.ItemPriceAfterTotalRounding = 0;

            this.ItemStatus = 0;

            this.MainGroupNumber = 0;

            this.NominalPrice = 0;

            this.PluNumber = 0;

            this.PriceAfterDiscountAndTax = 0;

            this.PriceAfterSubtotalDiscount = 0;

            this.PriceAfterUpOverride = 0;

            this.PrintingClerkNumber = 0;

            this.Profit = 0;

            this.Quantity = 0;

            this.ReceiptOrLabel = 0;

            this.RecordNumber = 0;

            this.ScaleNumber = 0;

            this.StoreNumber = 0;

            // DateTime.MinValue is what a record reports when its transaction time was never set.
            this.TransactionDateTime = DateTime.MinValue;

            this.UnitPrice = 0;

            this.UnitPriceAfterDiscount = 0;

            this.UnitPriceDiscountAmount = 0;

            this.Weight = 0;
        }

        public double ActualPrice
        {
            get;
            set;
        }

        public int ClerkNumber
        {
            get;
            set;
        }

        public int DepartmentNumber
        {
            get;
            set;
        }

        public string EANData
        {
            get;
            set;
        }

        public double GroupTotalAmount
        {
            get;
            set;
        }

        public string IPAddress
        {
            get;
            set;
        }

        public double ItemPriceAfterTotalRounding
        {
            get;
            set;
        }

        public int ItemStatus
        {
            get;
            set;
        }

        public int MainGroupNumber
        {
            get;
            set;
        }

        public double NominalPrice
        {
            get;
            set;
        }

        public int PluNumber
        {
            get;
            set;
        }

        public double PriceAfterDiscountAndTax
        {
            get;
            set;
        }

        public double PriceAfterSubtotalDiscount
        {
            get;
            set;
        }

        public double PriceAfterUpOverride
        {
            get;
            set;
        }

        public int PrintingClerkNumber
        {
            get;
            set;
        }

        public double Profit
        {
            get;
            set;
        }

        public int Quantity
        {
            get;
            set;
        }

        public int ReceiptOrLabel
        {
            get;
            set;
        }

        public int RecordNumber
        {
            get;
            set;
        }

        public int ScaleNumber
        {
            get;
            set;
        }

        public int StoreNumber
        {
            get;
            set;
        }

        public DateTime TransactionDateTime
        {
            get;
            set;
        }

        public double UnitPrice
        {
            get;
            set;
        }

        public double UnitPriceAfterDiscount
        {
            get;
            set;
        }

        public double UnitPriceDiscountAmount
        {
            get;
            set;
        }

        /// <summary>
        /// Weight and Quantity are int while the prices are double, so a fractional weight can't be
        /// stored as is. Assigning a double needs an explicit cast, which truncates toward zero,
        /// for example 2.7 becomes 2.
        /// </summary>
        public int Weight
        {
            get;
            set;
        }
    }
}
