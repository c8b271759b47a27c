/*
 * Builds an API ClerkTotal report from a driver clerk total file by copying each value across
 * unchanged.
 */
using Synenia.Driver.Api.Executor.Converters;
using Synenia.Driver.Api.Models.Reports.Clerks;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.SendFile.Converters.FromDigiFile
{
    /// <summary>
    /// Implementing IFileConverter for this source and target pair lets the converter be used
    /// wherever that interface is expected.
    /// </summary>
    internal class DigiClerkTotalFileToClerkTotalConverter : IFileConverter<YapDigiClerkTotalFile, ClerkTotal>
    {
        public ClerkTotal Convert(YapDigiClerkTotalFile source)
        {
            // Each property is copied one-to-one under the same name, with no arithmetic, rounding
            // or unit change. A null source throws when its first property is read. Any ClerkTotal
            // property not listed in this initializer keeps its default value, so a field added to
            // both types must also be added here to carry over.
            return new ClerkTotal
            {
                ClerkNumber = source.ClerkNumber,
                StartDate = source.StartDate,
                TotalWorkingTime = source.TotalWorkingTime,
                CashDrawerOpensWOSalesCounter = source.CashDrawerOpensWOSalesCounter,
                NumberOfCustomers = source.NumberOfCustomers,
                NumberOfItem = source.NumberOfItem,
                ActualSale = source.ActualSale,
                PlannedSale = source.PlannedSale,
                NominalSale = source.NominalSale,
                DiscountPrice = source.DiscountPrice,
                Weight = source.Weight,
                RefundItemCount = source.RefundItemCount,
                RefundPrice = source.RefundPrice,
                AllPickoutRefundItemCount = source.AllPickoutRefundItemCount,
                AllPickoutRefundPrice = source.AllPickoutRefundPrice,
                AllRCTCorrectItemCount = source.AllRCTCorrectItemCount,
                AllRCTCorrectRCTCount = source.AllRCTCorrectRCTCount,
                AllRCTCorrectPrice = source.AllRCTCorrectPrice,
                ValueOfSale = source.ValueOfSale,
                ValueOfSaleGSTInc = source.ValueOfSaleGSTInc,
                ValueOfSaleGSTFree = source.ValueOfSaleGSTFree,
                ValueOfCash = source.ValueOfCash,
                CountOfCash = source.CountOfCash,
                ValueOfCashGSTInc = source.ValueOfCashGSTInc,
                ValueOfCashGSTFree = source.ValueOfCashGSTFree,
                ValueOfCredit = source.ValueOfCredit,
                CountOfCredit = source.CountOfCredit,
                ValueOfCreditGSTInc = source.ValueOfCreditGSTInc,
                ValueOfCreditGSTFree = source.ValueOfCreditGSTFree,
                ValueOfGST = source.ValueOfGST,
                CountOfGST = source.CountOfGST,
                ValueOfGSTCashSale = source.ValueOfGSTCashSale,
                ValueOfGSTCreditSale = source.ValueOfGSTCreditSale,
                ValueOfCancellation = source.ValueOfCancellation,
                CountOfCancellation = source.CountOfCancellation,
                ValueOfRounding = source.ValueOfRounding,
                ValueOfRefundCash = source.ValueOfRefundCash,
                CountOfRefundCash = source.CountOfRefundCash,
                ValueOfRefundCredit = source.ValueOfRefundCredit,
                CountOfRefundCredit = source.CountOfRefundCredit,
                ValueOfCashIn = source.ValueOfCashIn,
                CountOfCashIn = source.CountOfCashIn,
                ValueOfCashOut = source.ValueOfCashOut,
                CountOfCashOut = source.CountOfCashOut,
                ValueOfEFTCash = source.ValueOfEFTCash,
                CountOfEFTCash = source.CountOfEFTCash,
                GSTVoucher = source.GSTVoucher
            };
        }
    }
}
