/*
 * Plain data holder for per-item totals keyed by PLU, machine and group, tracked as count, weight
 * and amount across several periods, each with a RePack twin. Every figure is int.
 */
namespace Synenia.Driver.Api.Models.Reports.TotalItem
{
    public class TotalItem
    {
        public int PluNumber { get; set; }

        public int MachineNumber { get; set; }

        public int GroupNumber { get; set; }

        public string Ean { get; set; }

        public int Price { get; set; }

        public int TotalWeight { get; set; }

        public int TotalPrice { get; set; }

        /// <summary>
        /// Base daily figures for the item, beside the EAN and unit price.
        /// </summary>
        public int NumberOfTotalPackage { get; set; }

        public int ItemCategoryNumber { get; set; }

        /// <summary>
        /// RePack fields are kept apart from the matching non-RePack fields; nothing here adds them
        /// together.
        /// </summary>
        public int RePackDailyTotalPackCount { get; set; }

        public int RePackDailyTotalPackWeight { get; set; }

        public int RePackDailyTotalPackAmount { get; set; }

        /// <summary>
        /// Accumulated totals follow, then the same counters per month, last month and month before
        /// last.
        /// </summary>
        public int AccumPackCount { get; set; }

        public int AccumWeight { get; set; }

        public int AccumAmount { get; set; }

        public int RePackAccumPackCount { get; set; }

        public int RePackAccumPackWeight { get; set; }

        public int RePackAccumPackAmount { get; set; }

        /// <summary>
        /// Per-month block: count, weight and amount for plain and RePack packs.
        /// </summary>
        public int AccumPackCountPerMonth { get; set; }

        public int AccumPackWeightPerMonth { get; set; }

        public int AccumPackAmountPerMonth { get; set; }

        public int RePackAccumPackCountPerMonth { get; set; }

        public int RePackAccumPackWeightPerMonth { get; set; }

        public int RePackAccumPackAmountPerMonth { get; set; }

        /// <summary>
        /// Last month keeps the same shape as the per-month block.
        /// </summary>
        public int AccumPackCountLastMonth { get; set; }

        public int AccumWeightLastMonth { get; set; }

        public int AccumAmountLastMonth { get; set; }

        public int RePackAccumPackCountLastMonth { get; set; }

        public int RePackAccumPackWeightLastMonth { get; set; }

        public int RePackAccumPackAmountLastMonth { get; set; }

        /// <summary>
        /// In this block the plain fields run amount, weight, count, the reverse of the blocks
        /// above, so map by name rather than by position.
        /// </summary>
        public int AccumAmountMonthBeforeLast { get; set; }

        public int AccumWeightMonthBeforeLast { get; set; }

        public int AccumPackCountMonthBeforeLast { get; set; }

        public int RePackAccumPackCountMonthBeforeLast { get; set; }

        public int RePackAccumWeightMonthBeforeLast { get; set; }

        public int RePackAccumAmountMonthBeforeLast { get; set; }
    }
}
