/*
 * Plain data holder for one clerk's totals from a start date: working time, customer and item
 * counts, sale amounts, refunds, receipt corrections, and cash, credit, GST, cancellation,
 * rounding, cash-in/out and EFT figures. It has no logic, so every value is whatever the filling
 * code assigns. Counters are int and the sale, price and value amounts are double, so sums of many
 * amounts can pick up binary floating-point rounding.
 */
using System;

namespace Synenia.Driver.Api.Models.Reports.Clerks
{
    public class ClerkTotal
    {
        public int ClerkNumber { get; set; }

        public DateTime StartDate { get; set; }

        public int TotalWorkingTime { get; set; }

        public int CashDrawerOpensWOSalesCounter { get; set; }

        public int NumberOfCustomers { get; set; }

        public int NumberOfItem { get; set; }

        public double ActualSale { get; set; }

        public double PlannedSale { get; set; }

        public double NominalSale { get; set; }

        public double DiscountPrice { get; set; }

        public int Weight { get; set; }

        public int RefundItemCount { get; set; }

        public double RefundPrice { get; set; }

        public int AllPickoutRefundItemCount { get; set; }

        public double AllPickoutRefundPrice { get; set; }

        public int AllRCTCorrectItemCount { get; set; }

        public int AllRCTCorrectRCTCount { get; set; }

        public double AllRCTCorrectPrice { get; set; }

        public double ValueOfSale { get; set; }

        public double ValueOfSaleGSTInc { get; set; }

        public double ValueOfSaleGSTFree { get; set; }

        /// <summary>
        /// Many ValueOf amounts below come paired with a CountOf counter; nothing here keeps a pair
        /// consistent, so code that fills one should fill the other.
        /// </summary>
        public double ValueOfCash { get; set; }

        public int CountOfCash { get; set; }

        public double ValueOfCashGSTInc { get; set; }

        public double ValueOfCashGSTFree { get; set; }

        public double ValueOfCredit { get; set; }

        public int CountOfCredit { get; set; }

        public double ValueOfCreditGSTInc { get; set; }

        public double ValueOfCreditGSTFree { get; set; }

        public double ValueOfGST { get; set; }

        public int CountOfGST { get; set; }

        public double ValueOfGSTCashSale { get; set; }

        public double ValueOfGSTCreditSale { get; set; }

        /// <summary>
        /// Cancellation is tracked like cash and credit, as a double amount beside an int count.
        /// </summary>
        public double ValueOfCancellation { get; set; }

        public int CountOfCancellation { get; set; }

        public double ValueOfRounding { get; set; }

        public double ValueOfRefundCash { get; set; }

        public int CountOfRefundCash { get; set; }

        public double ValueOfRefundCredit { get; set; }

        public int CountOfRefundCredit { get; set; }

        public double ValueOfCashIn { get; set; }

        public int CountOfCashIn { get; set; }

        public double ValueOfCashOut { get; set; }

        public int CountOfCashOut { get; set; }

        public double ValueOfEFTCash { get; set; }

        public int CountOfEFTCash { get; set; }

        public double GSTVoucher { get; set; }
    }
}
