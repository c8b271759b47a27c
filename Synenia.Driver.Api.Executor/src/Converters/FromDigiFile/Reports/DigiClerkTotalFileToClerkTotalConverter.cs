/*
 * Copies a scale's clerk total record into the ClerkTotal report model, one property to its
 * same-named counterpart, with no field renamed, converted or derived. The class is internal, so
 * it is reached only from inside this assembly. Each call builds a fresh ClerkTotal from the one
 * source record.
 */
using Synenia.Driver.Api.Executor.Converters;
using Synenia.Driver.Api.Models.Reports.Clerks;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile.Reports
{
    internal class DigiClerkTotalFileToClerkTotalConverter : IFileConverter<YapDigiClerkTotalFile, ClerkTotal>
    {
        public ClerkTotal Convert(YapDigiClerkTotalFile source)
        {
            // Every sum and count is passed through as stored, including the sale, cash, credit,
            // refund, cash-in and cash-out groups, so no relation between them is enforced here.
            // ValueOfSale is not checked against ValueOfSaleGSTInc plus ValueOfSaleGSTFree, nor
            // ValueOfGST against ValueOfGSTCashSale plus ValueOfGSTCreditSale. A property added to
            // ClerkTotal needs its own assignment here, because an unlisted property keeps its
            // default value.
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
                GSTVoucher = source.GSTVoucher,
            };
        }
    }
}
