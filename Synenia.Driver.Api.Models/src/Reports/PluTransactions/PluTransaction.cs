/*
 * Plain data holder for one PLU sale transaction: prices, weight, quantity, traceability code,
 * scale and clerk, item identity and creation time.
 */
using System;

namespace Synenia.Driver.Api.Models.Reports.PluTransactions
{
    public class PluTransaction
    {
        public int TransactionNumber { get; set; }

        public bool FlagForDeleting { get; set; }

        public int PluNumber { get; set; }

        public double UnitPrice { get; set; }

        public double Weight { get; set; }

        public int Quantity { get; set; }

        /// <summary>
        /// TotalPrice is stored, not computed from UnitPrice, Weight or Quantity, so it keeps
        /// whatever the source supplied.
        /// </summary>
        public double TotalPrice { get; set; }

        public string TraceabilityCode { get; set; }

        public int ScaleNumber { get; set; }

        public int ClerkNumber { get; set; }

        public double BeforePrice { get; set; }

        public double AfterPrice { get; set; }

        public string ItemCode { get; set; }

        public string ItemName { get; set; }

        public DateTime Created { get; set; }
    }
}
