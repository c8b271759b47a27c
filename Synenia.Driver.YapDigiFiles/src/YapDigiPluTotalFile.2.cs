/*
 * Holds sales totals for one PLU. There are six groups: daily, term, prepack daily, prepack term,
 * discount and term discount. Each group keeps an actual price, a planned price, a piece count, a
 * weight and a profit. Only PLUNumber is checked: it rejects negatives, and RecordNumber routes
 * through it. All other properties are plain and accept any value. The parameterless constructor
 * calls Reset, which sets every total to zero, empties EANData, sets MainGroupCode to 0 and sets
 * LastActualizationDate to DateTime.MinValue.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Synenia.Driver.YapDigiFiles
{
    using Synenia.Driver.YapDigiFiles.Exceptions;

    [Serializable]
    public class YapDigiPluTotalFile: YapDigiAbstractFile
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiPluTotalFile"/> class.
        /// </summary>
        public YapDigiPluTotalFile() 
        {
            // Only this constructor calls Reset; the other two constructors do not call it
            // themselves.
            Reset();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiPluTotalFile"/> class.
        /// </summary>
        /// <param name="recordNumber">the plu</param>
        /// <param name="flagForDeleting">the delete flag</param>
        public YapDigiPluTotalFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiPluTotalFile"/> class.
        /// </summary>
        /// <param name="pluNumber">the plu</param>
        public YapDigiPluTotalFile(int pluNumber)
        {
            // Goes through the PLUNumber setter, so a negative argument throws; the exception
            // reads RecordNumber, which still returns the number held before this assignment.
            this.PLUNumber = pluNumber;
        }

        /// <summary>
        /// Die PLU Nummer
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber
        {
            get
            {
                return this.PLUNumber;
            }
            // Setting RecordNumber reuses the PLUNumber check, and XmlIgnore keeps the number from
            // being serialized twice.
            protected set
            {
                this.PLUNumber = value;
            }
        }

        private int pluNumber;

        /// <summary>
        /// Die PLU Nummer
        /// </summary>
        public int PLUNumber
        {
            get
            {
                return this.pluNumber;
            }

            set
            {
                // Any nonnegative int is accepted, with no upper limit, unlike YapDigiPluFile,
                // where 999997 and above throw.
                if (value >= 0)
                {
                    this.pluNumber = value;
                    return;
                }

                throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "PLUNumber");
            }
        }

        public DateTime LastActualizationDate { get; set; }

        public string EANData { get; set; }

        public int MainGroupCode { get; set; }
        
        public double DailyTotalActualPrice { get; set; }

        public double DailyTotalPlannedPrice { get; set; }

        public int DailyTotalPcs { get; set; }

        /// <summary>
        /// Weights and piece counts are ints while prices and profits are doubles, so weight totals
        /// carry no fractional part.
        /// </summary>
        public int DailyTotalWeight { get; set; }

        public double DailyTotalProfit { get; set; }

        public double TermTotalActualPrice { get; set; }

        public double TermTotalPlannedPrice { get; set; }

        public int TermTotalPcs { get; set; }

        public int TermTotalWeight { get; set; }

        public double TermTotalProfit { get; set; }


        /// <summary>
        /// The same five totals again, for the Prepack group, split into daily and term.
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
        /// And again for the discount group, where the term values are named TermDiscount rather
        /// than DiscountTerm.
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

        /// <summary>
        /// Assigns pluNumber directly, bypassing the setter, then sets every total in all three
        /// groups back to zero.
        /// </summary>
        public override void Reset()
        {
            this.pluNumber = 0;
            this.EANData = string.Empty;
            this.MainGroupCode = 0;
            // LastActualizationDate starts at DateTime.MinValue, the earliest date DateTime can
            // represent.
            this.LastActualizationDate = DateTime.MinValue;
            this.DailyTotalActualPrice = 0;
            this.DailyTotalPlannedPrice = 0;
            this.DailyTotalPcs = 0;
            this.DailyTotalWeight = 0;
            this.DailyTotalProfit = 0;
            this.TermTotalActualPrice = 0;
            this.TermTotalPlannedPrice = 0;
            this.TermTotalPcs = 0;
            this.TermTotalWeight = 0;
            this.TermTotalProfit = 0;
            this.PrepackDailyTotalActualPrice = 0;
            this.PrepackDailyTotalPlannedPrice = 0;
            this.PrepackDailyTotalPcs = 0;
            this.PrepackDailyTotalWeight = 0;
            this.PrepackDailyTotalProfit = 0;
            this.PrepackTermTotalActualPrice = 0;
            this.PrepackTermTotalPlannedPrice = 0;
            this.PrepackTermTotalPcs = 0;
            this.PrepackTermTotalWeight = 0;
            this.PrepackTermTotalProfit = 0;
            this.DiscountTotalActualPrice = 0;
            this.DiscountTotalPlannedPrice = 0;
            this.DiscountTotalPcs = 0;
            this.DiscountTotalWeight = 0;
            this.DiscountTotalProfit = 0;
            this.TermDiscountTotalActualPrice = 0;
            this.TermDiscountTotalPlannedPrice = 0;
            this.TermDiscountTotalPcs = 0;
            this.TermDiscountTotalWeight = 0;
            this.TermDiscountTotalProfit = 0;
        }
    }
}
