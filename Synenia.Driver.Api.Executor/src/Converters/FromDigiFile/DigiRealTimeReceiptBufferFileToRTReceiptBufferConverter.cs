/*
 * Copies a real-time receipt buffer record into the report model, one property at a time. No value
 * is computed: prices, discounts, taxes, traceability data, dates and identifiers reach the report
 * exactly as the record holds them. Only two names differ, EanData becoming Ean and
 * FreeCodeFromPLURecord becoming FreeCodeFromPluRecord.
 */
using Synenia.Driver.Api.Models.Reports.RealTimeReceiptBuffers;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile;

/// <summary>
/// Internal, so it can be used only from this assembly. It fits the same IFileConverter shape as
/// the public converters next to it.
/// </summary>
internal class DigiRealTimeReceiptBufferFileToRTReceiptBufferConverter : IFileConverter<YapDigiRTReceiptBufferFile, RealTimeReceiptBuffer>
{

    /// <summary>
    /// The report values are the record's figures, not recalculated ones. A report's
    /// PriceAfterSubtotalDiscount, TaxValueAfterSubtotalDiscount or ItemPriceAfterTotalRounding are
    /// therefore only as consistent with each other as the source record makes them. The same holds
    /// for the two step-point pairs, ValueOfPoint1 with PriceOfPoint1 and ValueOfPoint2 with
    /// PriceOfPoint2.
    /// </summary>
    public RealTimeReceiptBuffer Convert (YapDigiRTReceiptBufferFile source)
    {
        // Because this is an object initializer, a property that is added to either type but not
        // listed here produces no error; it simply keeps its default in the report. So every new
        // buffer field needs its own line in this initializer.
        return new()
        {
            ItemStatus = source.ItemStatus,
            PluNumber = source.PluNumber,
            MainGroupNumber = source.MainGroupNumber,
            Quantity = source.Quantity,
            Weight = source.Weight,
            UnitPrice = source.UnitPrice,
            UnitPriceAfterDiscount = source.UnitPriceAfterDiscount,
            UnitPriceDiscountAmount = source.UnitPriceDiscountAmount,
            NominalPrice = source.NominalPrice,
            ActualPrice = source.ActualPrice,
            PriceAfterDiscountAndTax = source.PriceAfterDiscountAndTax,
            PriceAfterSubtotalDiscount = source.PriceAfterSubtotalDiscount,
            PriceAfterUpOverride = source.PriceAfterUpOverride,
            TotalPriceDiscountAmount = source.TotalPriceDiscountAmount,
            ItemPriceAfterTotalRounding = source.ItemPriceAfterTotalRounding,
            TaxRateNumber = source.TaxRateNumber,
            StatusB = source.StatusB,
            TaxRate = source.TaxRate,
            TaxValue = source.TaxValue,
            TaxValueAfterSubtotalDiscount = source.TaxValueAfterSubtotalDiscount,
            SpecialPriceNumber = source.SpecialPriceNumber,
            ScaleNumber = source.ScaleNumber,
            ValueOfPoint1 = source.ValueOfPoint1,
            PriceOfPoint1 = source.PriceOfPoint1,
            ValueOfPoint2 = source.ValueOfPoint2,
            PriceOfPoint2 = source.PriceOfPoint2,
            TareValue = source.TareValue,
            StepPointDiscountStatus = source.StepPointDiscountStatus,
            MarkdownStatus = source.MarkdownStatus,
            PublicityFreeWeight = source.PublicityFreeWeight,
            PublicityBonusPoint = source.PublicityBonusPoint,
            PublicityFreeQuantity = source.PublicityFreeQuantity,
            TraceabilityBornCountry = source.TraceabilityBornCountry,
            TraceabilityFattenCountry = source.TraceabilityFattenCountry,
            TraceabilitySlaughterhouse = source.TraceabilitySlaughterhouse,
            TraceabilitySlaughterCountry = source.TraceabilitySlaughterCountry,
            TraceabilityCuttingHall = source.TraceabilityCuttingHall,
            TraceabilityCuttingCountry = source.TraceabilityCuttingCountry,
            TraceabilityReferenceDate = source.TraceabilityReferenceDate,
            TraceabilityOriginCountry = source.TraceabilityOriginCountry,
            TraceabilityReferenceCode = source.TraceabilityReferenceCode,
            TraceabilityReferenceType = source.TraceabilityReferenceType,
            DepartmentNumber = source.DepartmentNumber,
            StoreNumber = source.StoreNumber,
            ClerkNumber = source.ClerkNumber,
            TransactionDateTime = source.TransactionDateTime,
            IpAddress = source.IpAddress,
            Profit = source.Profit,
            ItemCode = source.ItemCode,
            ItemId = source.ItemId,
            ReceiptOrLabel = source.ReceiptOrLabel,
            TaxGroup = source.TaxGroup,
            Cost = source.Cost,
            ColliContentNumber = source.ColliContentNumber,
            SpecialSalesMultilevelNumber = source.SpecialSalesMultilevelNumber,
            SpecialSalesAppliedBreakpoint = source.SpecialSalesAppliedBreakpoint,
            SellByDate = source.SellByDate,
            UsedByDate = source.UsedByDate,
            Ean = source.EanData,
            TraceabilityGTIN = source.TraceabilityGTIN,
            TraceabilityKind = source.TraceabilityKind,
            TraceabilityCategory = source.TraceabilityCategory,
            TraceabilityBreed = source.TraceabilityBreed,
            TraceabilityLotNumber = source.TraceabilityLotNumber,
            TraceabilityContactRef = source.TraceabilityContactRef,
            TraceabilityEatDate = source.TraceabilityEatDate,
            TraceabilityWeight = source.TraceabilityWeight,
            TraceabilityId = source.TraceabilityId,

            SubTotal = source.SubTotal,
            CouponNumber = source.CouponNumber,
            NumberOfCouponPrinted = source.NumberOfCouponPrinted,
            PrintingClerkNumber = source.PrintingClerkNumber,
            PrintingDate = source.PrintingDate,
            TotalClearStatus = source.TotalClearStatus,
            StatusC = source.StatusC,
            Level6DiscountType = source.Level6DiscountType,
            Level6DiscountAmount = source.Level6DiscountAmount,

            AuxiliaryCode = source.AuxiliaryCode,
            SavedCount = source.SavedCount,
            GroupTotalAmount = source.GroupTotalAmount,
            SpecialCode = source.SpecialCode,
            CustomerCode = source.CustomerCode,
            FreeCodeFromPluRecord = source.FreeCodeFromPLURecord,
            TraceabilityChangeDate = source.TraceabilityChangeDate,
        };
    }
}
