/*
 * Plain data holder for one total record per PLU and machine; all price, cost and total amounts
 * are int, unlike the double amounts in the PLU totals model.
 */
using System;

namespace Synenia.Driver.Api.Models.Reports.Total
{
    public class Total
    {
        public int PluNumber { get; set; }

        public int MachineNumber { get; set; }

        public int GroupNumber { get; set; }

        public string Ean { get; set; }

        /// <summary>
        /// Weighted and FlagForTypeOfTransaction are plain flags; nothing here ties either one to
        /// how the totals are read.
        /// </summary>
        public bool Weighted { get; set; }

        public int MarkDownValue { get; set; }

        public bool FlagForTypeOfTransaction { get; set; }

        public int TotalPackage { get; set; }

        public int TotalWeight { get; set; }

        public int TotalPrice { get; set; }

        public int TotalNumberOfLabel { get; set; }

        public DateTime PackedDate { get; set; }

        public int ShopNumber { get; set; }

        public int Cost { get; set; }

        public string AdvertisingMessage { get; set; }

        public int UnitOfQuantity { get; set; }

        public int TotalCost { get; set; }

        public int Price { get; set; }
    }
}
