/*
 * Holds one clerk's running totals as a serializable record built on YapDigiAbstractFile, with the
 * clerk number serving as the record number. RecordNumber reads the same clerkNumber field that
 * ClerkNumber guards, and its protected setter goes through ClerkNumber, so both names share one
 * validated value. The parameterless constructor calls Reset, which zeroes every total and sets
 * StartDate to DateTime.MinValue. A clerk number of zero or less is rejected with
 * YapDigiFileInvalidFieldValueException.
 */
using System;
using System.Xml.Serialization;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    [Serializable]
    public class YapDigiClerkTotalFile : YapDigiAbstractFile
    {
        #region Fields

        /// <summary>
        /// Shared backing store for ClerkNumber and RecordNumber; Reset leaves it at 0, a value the
        /// ClerkNumber setter itself would never accept.
        /// </summary>
        private Int32 clerkNumber;

        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the <see cref="YapDigiClerkTotalFile"/> class.
        /// </summary>
        public YapDigiClerkTotalFile()
        {
            // Reset writes clerkNumber directly rather than through ClerkNumber, so the instance
            // starts at clerk 0 without throwing.
            this.Reset();
        }

        public YapDigiClerkTotalFile(Int32 recordNumber, Boolean flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        public YapDigiClerkTotalFile(Int32 recordNumber, Boolean flagForDeleting, Boolean isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted)
        {
        }

        /// <summary>
        /// Goes through the validating setter, so new YapDigiClerkTotalFile(0) or a negative number
        /// throws, while new YapDigiClerkTotalFile(4) gives clerk and record 4. The totals are not
        /// reset here, but their default values (0 and DateTime.MinValue) already match what Reset
        /// assigns.
        /// </summary>
        public YapDigiClerkTotalFile(Int32 clerkNumber)
        {
            ClerkNumber = clerkNumber;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the record number of the file, using a strongly typed approach.
        /// </summary>
        [XmlIgnore]
        public override Int32 RecordNumber
        {
            get
            {
                // The record number is the clerk number itself, so clerk 7 is stored and looked up
                // as record 7.
                return clerkNumber;
            }
            protected set
            {
                // Routing through ClerkNumber applies the same positive-only check to record
                // numbers set by the base class or derived classes.
                ClerkNumber = value;
            }
        }

        public Int32 ClerkNumber
        {
            get
            {
                return clerkNumber;
            }
            set
            {
                // Only strictly positive numbers pass; for example, 1 is stored, while 0 or -3
                // raise the exception and leave the previous value unchanged.
                if (value > 0)
                {
                    clerkNumber = value;
                }
                else
                {
                    // The exception reports this.RecordNumber before the assignment, which is the
                    // old clerk number and not the rejected value. For example, setting clerk 5 to
                    // 0 reports record 5, and a freshly reset instance reports record 0.
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "ClerkNumber");
                }
            }
        }

        public DateTime StartDate { get; set; }

        public Int32 TotalWorkingTime { get; set; }

        public Int32 CashDrawerOpensWOSalesCounter { get; set; }

        public Int32 NumberOfCustomers { get; set; }

        public Int32 NumberOfItem { get; set; }

        public Double ActualSale { get; set; }

        public Double PlannedSale { get; set; }

        public Double NominalSale { get; set; }
	
        public Double DiscountPrice { get; set; }
        public Int32 Weight { get; set; }
        public Int32 RefundItemCount { get; set; }

        public Double RefundPrice { get; set; }
        public Int32 AllPickoutRefundItemCount { get; set; }

        public Double AllPickoutRefundPrice { get; set; }
        public Int32 AllRCTCorrectItemCount { get; set; }
        public Int32 AllRCTCorrectRCTCount { get; set; }
        public Double AllRCTCorrectPrice { get; set; }
	
        public Double ValueOfSale { get; set; }

        public Double ValueOfSaleGSTInc { get; set; }

        public Double ValueOfSaleGSTFree { get; set; }
        public Double ValueOfCash { get; set; }

        public Int32 CountOfCash { get; set; }

        public Double ValueOfCashGSTInc { get; set; }

        public Double ValueOfCashGSTFree { get; set; }
        public Double ValueOfCredit { get; set; }

        public Int32 CountOfCredit { get; set; }

        public Double ValueOfCreditGSTInc { get; set; }

        public Double ValueOfCreditGSTFree { get; set; }
        public Double ValueOfGST { get; set; }

        public Int32 CountOfGST { get; set; }

        public Double ValueOfGSTCashSale { get; set; }

        public Double ValueOfGSTCreditSale { get; set; }
        public Double ValueOfCancellation { get; set; }

        public Int32 CountOfCancellation { get; set; }
        public Double ValueOfRounding { get; set; }

	/// <summary>
	/// <para>refund cash values</para>
	/// <para>this is entered negativly</para>
	/// </summary>
	public Double ValueOfRefundCash { get; set; }

        /// <summary>
        /// <para>this is positive</para>
        /// </summary>
        public Int32 CountOfRefundCash { get; set; }
	
	/// <summary>
	/// <para>refund credit values</para>
	/// <para>this is entered negativly</para>
	/// </summary>
	public Double ValueOfRefundCredit { get; set; }

        /// <summary>
        /// <para>this is positive</para>
        /// </summary>
        public Int32 CountOfRefundCredit { get; set; }
	
        /// <summary>
        /// Float in the till
        /// </summary>
        public Double ValueOfCashIn { get; set; }
        /// <summary>
        /// Float in count
        /// </summary>
        public Int32 CountOfCashIn { get; set; }

        /// <summary>
        /// Paid out and didn't go through as sales (eg safe deposit)
        /// </summary>
        public Double ValueOfCashOut { get; set; }
        /// <summary>
        /// Paid out count
        /// </summary>
        public Int32 CountOfCashOut { get; set; }

        /// <summary>
        /// EFT which was actually used to pay in cash, ie cash out from the register while doing EFT
        /// </summary>
        public Double ValueOfEFTCash { get; set; }
        /// <summary>
        /// EFT as cash count
        /// </summary>
        public Int32 CountOfEFTCash { get; set; }

        public Double GSTVoucher { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Restores the record to its empty state by assigning each total directly. The assignments
        /// are independent of one another, so their order does not matter.
        /// </summary>
        public override void Reset()
        {
            // Assigned to the field rather than through ClerkNumber because the setter throws on
            // 0. After Reset, ClerkNumber must be set to a positive value before the record
            // identifies a clerk.
            clerkNumber = 0;

            // DateTime.MinValue serves as the no-start-date value, matching the default an
            // unassigned DateTime property already has.
            this.StartDate = DateTime.MinValue;
            this.TotalWorkingTime = 0;
            this.CashDrawerOpensWOSalesCounter = 0;

            this.NumberOfCustomers = 0;
            this.NumberOfItem = 0;

            this.ActualSale = 0;
            this.PlannedSale = 0;
            this.NominalSale = 0;

            this.DiscountPrice = 0;
            this.Weight = 0;
            this.RefundItemCount = 0;
            this.RefundPrice = 0;
            this.AllPickoutRefundItemCount = 0;
            this.AllPickoutRefundPrice = 0;
            this.AllRCTCorrectItemCount = 0;
            this.AllRCTCorrectRCTCount = 0;
            this.AllRCTCorrectPrice = 0;

            this.ValueOfSale = 0;

            this.ValueOfSaleGSTInc = 0;
            this.ValueOfSaleGSTFree = 0;

            this.ValueOfCash = 0;
            this.CountOfCash = 0;

            this.ValueOfCashGSTInc = 0;
            this.ValueOfCashGSTFree = 0;

            this.ValueOfCredit = 0;
            this.CountOfCredit = 0;

            this.ValueOfCreditGSTInc = 0;
            this.ValueOfCreditGSTFree = 0;

            this.ValueOfGST = 0;
            this.CountOfGST = 0;

            this.ValueOfGSTCashSale = 0;
            this.ValueOfGSTCreditSale = 0;

            this.ValueOfCancellation = 0;
            this.CountOfCancellation = 0;

            this.ValueOfRounding = 0;

            // Reset zeroes both the negatively entered refund values and their positive counts, so
            // the sign conventions described on those properties apply only once totals are
            // accumulated again.
            this.ValueOfRefundCash = 0;
            this.CountOfRefundCash = 0;

            this.ValueOfRefundCredit = 0;
            this.CountOfRefundCredit = 0;

            this.ValueOfCashIn = 0;
            this.CountOfCashIn = 0;

            this.ValueOfCashOut = 0;
            this.CountOfCashOut = 0;

            this.ValueOfEFTCash = 0;
            this.CountOfEFTCash = 0;

            // GSTVoucher is cleared along with the other totals, so no amount carries over into
            // the next accumulation period.
            this.GSTVoucher = 0;
        }
        #endregion
    }
}
