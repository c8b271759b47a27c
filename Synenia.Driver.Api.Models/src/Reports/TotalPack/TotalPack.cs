/*
 * Plain data holder for pack totals per PLU and machine, with barcode, discount, counters, label
 * and printing data, operator and vendor numbers, and sequence numbers; every numeric field is
 * int.
 */
namespace Synenia.Driver.Api.Models.Reports.TotalPack
{
    public class TotalPack
    {
        public int PluNumber { get; set; }

        public int MachineNumber { get; set; }

        public int Price { get; set; }

        public int TotalWeight { get; set; }

        public int TotalPrice { get; set; }

        public int ShopNumber { get; set; }

        public int Section { get; set; }

        public string Barcode { get; set; }

        public int Discount { get; set; }

        public int DiscountUnitPrice { get; set; }

        public int TotalPackCount { get; set; }

        public int PackCounter { get; set; }

        public int Ingredient { get; set; }

        public int LabelCount { get; set; }

        public int PrintingType { get; set; }
        
        /// <summary>
        /// OperatorId and OperatorNumber are separate fields; the class does not link them, so each
        /// must be filled on its own.
        /// </summary>
        public int OperatorId { get; set; }
        
        public int ProductionNumber { get; set; }
        
        public int TestNumber { get; set; }
        
        public int VenderNumber { get; set; }
        
        public int OperatorNumber { get; set; }
        
        /// <summary>
        /// Three sequence counters for subtotal, grand total and whole grand total are stored as
        /// given and never derived from one another.
        /// </summary>
        public int SequenceNumberSubTotal { get; set; }
        
        public int SequenceNumberGrandTotal { get; set; }
        
        public int SequenceNumberWholeGrandTotal { get; set; }
    }
}
