/*
 * Plain data holder for one line of a real-time receipt buffer, with no logic. The fields cover
 * the item and its group, a series of price stages through discounts, subtotal and rounding, tax,
 * step-point pricing, publicity bonuses, traceability origin data, store, clerk and transaction
 * context, coupons and printing. Every value is taken as given and none is derived from another,
 * so code filling it must keep related prices consistent itself.
 */
using System;

namespace Synenia.Driver.Api.Models.Reports.RealTimeReceiptBuffers
{
    public class RealTimeReceiptBuffer
    {
        public int ItemStatus { get; set; }

        public int PluNumber { get; set; }

        public int MainGroupNumber { get; set; }

        public int Quantity { get; set; }

        public int Weight { get; set; }

        /// <summary>
        /// Price stages run from unit price through discount, tax, subtotal discount, upward
        /// override and total rounding; each is its own field, so a later stage is never computed
        /// from an earlier one here.
        /// </summary>
        public double UnitPrice { get; set; }

        public double UnitPriceAfterDiscount { get; set; }

        public double UnitPriceDiscountAmount { get; set; }

        public double NominalPrice { get; set; }

        public double ActualPrice { get; set; }

        public double PriceAfterDiscountAndTax { get; set; }

        public double PriceAfterSubtotalDiscount { get; set; }

        public double PriceAfterUpOverride { get; set; }

        public double TotalPriceDiscountAmount { get; set; }

        public double ItemPriceAfterTotalRounding { get; set; }

        /// <summary>
        /// TaxRateNumber is a double here, though the other numeric codes in this class are int.
        /// </summary>
        public double TaxRateNumber { get; set; }

        public int StatusB { get; set; }

        public double TaxRate { get; set; }

        public double TaxValue { get; set; }

        public double TaxValueAfterSubtotalDiscount { get; set; }

        public int SpecialPriceNumber { get; set; }

        public int ScaleNumber { get; set; }

        /// <summary>
        /// Step-point pricing comes as two value/price pairs, each pair a value and its price.
        /// </summary>
        public double ValueOfPoint1 { get; set; }

        public double PriceOfPoint1 { get; set; }

        public double ValueOfPoint2 { get; set; }

        public double PriceOfPoint2 { get; set; }

        public int TareValue { get; set; }

        public int StepPointDiscountStatus { get; set; }

        public int MarkdownStatus { get; set; }

        public int PublicityFreeWeight { get; set; }

        public double PublicityBonusPoint { get; set; }

        public int PublicityFreeQuantity { get; set; }

        /// <summary>
        /// Traceability country, slaughterhouse and cutting hall entries are int codes, not names.
        /// </summary>
        public int TraceabilityBornCountry { get; set; }

        public int TraceabilityFattenCountry { get; set; }

        public int TraceabilitySlaughterhouse { get; set; }

        public int TraceabilitySlaughterCountry { get; set; }

        public int TraceabilityCuttingHall { get; set; }

        public int TraceabilityCuttingCountry { get; set; }

        /// <summary>
        /// Non-nullable DateTime fields such as this, SellByDate, UsedByDate, PrintingDate and
        /// TransactionDateTime hold default(DateTime) when no value is assigned, so an unset date
        /// cannot be told apart by null.
        /// </summary>
        public DateTime TraceabilityReferenceDate { get; set; }

        public int TraceabilityOriginCountry { get; set; }

        public string TraceabilityReferenceCode { get; set; }

        public int TraceabilityReferenceType { get; set; }

        public int DepartmentNumber { get; set; }

        public int StoreNumber { get; set; }

        public int ClerkNumber { get; set; }

        public DateTime TransactionDateTime { get; set; }

        public string IpAddress { get; set; }

        public double Profit { get; set; }

        /// <summary>
        /// ItemCode is int here but string in PluTransaction, so copying between the two needs a
        /// conversion.
        /// </summary>
        public int ItemCode { get; set; }

        public int ItemId { get; set; }

        public int ReceiptOrLabel { get; set; }

        public int TaxGroup { get; set; }

        public double Cost { get; set; }

        public int ColliContentNumber { get; set; }

        public int SpecialSalesMultilevelNumber { get; set; }

        public int SpecialSalesAppliedBreakpoint { get; set; }

        public DateTime SellByDate { get; set; }

        public DateTime UsedByDate { get; set; }

        public string Ean { get; set; }

        public string TraceabilityGTIN { get; set; }

        public int TraceabilityKind { get; set; }

        public int TraceabilityCategory { get; set; }

        public int TraceabilityBreed { get; set; }

        public string TraceabilityLotNumber { get; set; }

        public string TraceabilityContactRef { get; set; }

        /// <summary>
        /// TraceabilityEatDate and TraceabilityChangeDate are int, not DateTime, so they carry
        /// whatever numeric form the source uses.
        /// </summary>
        public int TraceabilityEatDate { get; set; }

        public int TraceabilityWeight { get; set; }

        public int TraceabilityId { get; set; }

        /// <summary>
        /// SubTotal and GroupTotalAmount are stored as given; nothing sums item lines into them.
        /// </summary>
        public double SubTotal { get; set; }

        public int CouponNumber { get; set; }

        public int NumberOfCouponPrinted { get; set; }

        public int PrintingClerkNumber { get; set; }

        public DateTime PrintingDate { get; set; }

        public int TotalClearStatus { get; set; }

        public int StatusC { get; set; }

        public int Level6DiscountType { get; set; }

        public double Level6DiscountAmount { get; set; }

        public int AuxiliaryCode { get; set; }

        public int SavedCount { get; set; }

        public double GroupTotalAmount { get; set; }

        public string SpecialCode { get; set; }

        public int CustomerCode { get; set; }

        public string FreeCodeFromPluRecord { get; set; }

        public int TraceabilityChangeDate { get; set; }
    }
}
