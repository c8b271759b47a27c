/*
 * Plain data holder for per-PLU sales totals, identified by PLU number, EAN and main group,
 * stamped with the last update time.
 */
using System;

namespace Synenia.Driver.Api.Models.Reports.PluTotals
{
    public class PluTotal
    {
        public int PluNumber { get; set; }

        public DateTime LastActualizationDate { get; set; }

        public string Ean { get; set; }

        public int MainGroupCode { get; set; }

        /// <summary>
        /// Daily figures; the same five-field shape repeats for term, prepack daily, prepack term,
        /// discount and term discount: actual price, planned price and profit are double, while
        /// pieces and weight are int.
        /// </summary>
        public double DailyTotalActualPrice { get; set; }

        public double DailyTotalPlannedPrice { get; set; }

        public int DailyTotalPcs { get; set; }

        public int DailyTotalWeight { get; set; }

        public double DailyTotalProfit { get; set; }

        /// <summary>
        /// Term totals mirror the daily block one for one; nothing here derives either from the
        /// other.
        /// </summary>
        public double TermTotalActualPrice { get; set; }

        public double TermTotalPlannedPrice { get; set; }

        public int TermTotalPcs { get; set; }

        public int TermTotalWeight { get; set; }

        public double TermTotalProfit { get; set; }

        /// <summary>
        /// Prepack totals are stored apart from the plain daily and term blocks; the class does not
        /// add them together.
        /// </summary>
        public double PrepackDailyTotalActualPrice { get; set; }

        public double PrepackDailyTotalPlannedPrice { get; set; }

        public int PrepackDailyTotalPcs { get; set; }

        public int PrepackDailyTotalWeight { get; set; }

        public double PrepackDailyTotalProfit { get; set; }

        public double PrepackTermTotalActualPrice { get; set; }

        public double PrepackTermTotalPlannedPrice { get; set; }

        public int PrepackTermTotalPcs { get; set; }

        public int PrepackTermTotalWeight { get; set; }

        public double PrepackTermTotalProfit { get; set; }

        /// <summary>
        /// The discount block has no Daily in its names, unlike the term discount block that
        /// follows it.
        /// </summary>
        public double DiscountTotalActualPrice { get; set; }

        public double DiscountTotalPlannedPrice { get; set; }

        public int DiscountTotalPcs { get; set; }

        public int DiscountTotalWeight { get; set; }

        public double DiscountTotalProfit { get; set; }

        public double TermDiscountTotalActualPrice { get; set; }

        public double TermDiscountTotalPlannedPrice { get; set; }

        public int TermDiscountTotalPcs { get; set; }

        public int TermDiscountTotalWeight { get; set; }

        public double TermDiscountTotalProfit { get; set; }
    }
}
