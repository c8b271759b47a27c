using System;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Class describe main group body
    /// </summary>
#if !PocketPC && !SILVERLIGHT
    [Serializable]
#endif
    public class YapDigiMainGroupTotalFile : YapDigiAbstractFile
    {
        #region Members

        /// <summary>
        /// Variable contains main group code
        /// </summary>
        private int _mainGroupCode;

        /// <summary>
        /// Date last actualization
        /// </summary>
        private DateTime _lastActualizationDate;

        /// <summary>
        /// Daily total customer
        /// </summary>
        private int _dailyTotalCustomer;

        /// <summary>
        /// Daily total pieces
        /// </summary>
        private int _dailyTotalPcs;

        /// <summary>
        /// Daily total actual price
        /// </summary>
        private double _dailyTotalActualPrice;

        /// <summary>
        /// Daily total planned price
        /// </summary>
        private double _dailyTotalPlannedPrice;

        /// <summary>
        /// Daily total weigth
        /// </summary>
        private int _dailyTotalWeight;

        /// <summary>
        /// Daily total discount price
        /// </summary>
        private double _dailyTotalDiscountPrice;

        /// <summary>
        /// Daily total number of cancels
        /// </summary>
        private int _dailyTotalNumberOfRefund;

        /// <summary>
        /// Daily total refund price
        /// </summary>
        private double _dailyTotalRefundPrice;

        /// <summary>
        /// Daily total profit
        /// </summary>
        private double _dailyTotalProfit;

        /// <summary>
        /// Term total customer
        /// </summary>
        private int _termTotalCustomer;

        /// <summary>
        /// Term total pieces
        /// </summary>
        private int _termTotalPcs;

        /// <summary>
        /// Term total actual price
        /// </summary>
        private double _termTotalActualPrice;

        /// <summary>
        /// Term total planned price
        /// </summary>
        private double _termTotalPlannedPrice;

        /// <summary>
        /// Term total weight
        /// </summary>
        private int _termTotalWeight;

        /// <summary>
        /// Term total discount price
        /// </summary>
        private double _termTotalDiscountPrice;

        /// <summary>
        /// Term total number of cancel
        /// </summary>
        private int _termTotalNumberOfRefund;

        /// <summary>
        /// Term total refund price
        /// </summary>
        private double _termTotalRefundPrice;
    
        /// <summary>
        /// Term total profit
        /// </summary>
        private double _termTotalProfit;

        #endregion // Members

        #region Construct

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiMainGroupTotalFile()
        {
            Reset();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiMainGroupTotalFile(int recordNumber, bool flagForDeleting)
            :
            base(recordNumber, flagForDeleting)
        { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiMainGroupTotalFile(int recordNumber, bool flagForDeleting, bool isCorrupted)
            :
            base(recordNumber, flagForDeleting, isCorrupted)
        { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiMainGroupTotalFile(int mainGroupCode)
        {
            MainGroupCode = mainGroupCode;
        }

        #endregion // Construct

        #region Properties

        [XmlIgnore]
        public override int RecordNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _mainGroupCode; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set { MainGroupCode = value; }
        }

        public int MainGroupCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _mainGroupCode; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (value > -1)
                    _mainGroupCode = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, "MainGroupCode");
            }
        }

        public DateTime LastActualizationDate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _lastActualizationDate; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _lastActualizationDate = value; }
        }

        public int DailyTotalCustomer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _dailyTotalCustomer; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _dailyTotalCustomer = value; }
        }

        public int DailyTotalPcs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _dailyTotalPcs; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _dailyTotalPcs = value; }
        }

        public double DailyTotalActualPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _dailyTotalActualPrice; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _dailyTotalActualPrice = value; }
        }

        public double DailyTotalPlannedPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _dailyTotalPlannedPrice; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _dailyTotalPlannedPrice = value; }
        }

        public int DailyTotalWeight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _dailyTotalWeight; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _dailyTotalWeight = value; }
        }

        public double DailyTotalDiscountPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _dailyTotalDiscountPrice; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _dailyTotalDiscountPrice = value; }
        }

        public int DailyTotalNumberOfRefund
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _dailyTotalNumberOfRefund; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _dailyTotalNumberOfRefund = value; }
        }

        public double DailyTotalRefundPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _dailyTotalRefundPrice; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _dailyTotalRefundPrice = value; }
        }

        public double DailyTotalProfit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _dailyTotalProfit; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _dailyTotalProfit = value; }
        }

        public int TermTotalCustomer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _termTotalCustomer; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _termTotalCustomer = value; }
        }

        public int TermTotalPcs
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _termTotalPcs; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _termTotalPcs = value; }
        }

        public double TermTotalActualPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _termTotalActualPrice; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _termTotalActualPrice = value; }
        }

        public double TermTotalPlannedPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _termTotalPlannedPrice; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _termTotalPlannedPrice = value; }
        }

        public int TermTotalWeight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _termTotalWeight; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _termTotalWeight = value; }
        }

        public double TermTotalDiscountPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _termTotalDiscountPrice; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _termTotalDiscountPrice = value; }
        }

        public int TermTotalNumberOfRefund
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _termTotalNumberOfRefund; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _termTotalNumberOfRefund = value; }
        }

        public double TermTotalRefundPrice
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _termTotalRefundPrice; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _termTotalRefundPrice = value; }
        }

        public double TermTotalProfit
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _termTotalProfit; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _termTotalProfit = value; }
        }

        #endregion // Properties

        #region Public methods

        /// <summary>
        /// Reset all members to start value
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset()
        {
            _mainGroupCode = default(int);
            _lastActualizationDate = DateTime.MinValue;
            _dailyTotalCustomer = default(int);
            _dailyTotalPcs = default(int);
            _dailyTotalActualPrice = default(double);
            _dailyTotalPlannedPrice = default(double);
            _dailyTotalWeight = default(int);
            _dailyTotalDiscountPrice = default(double);
            _dailyTotalNumberOfRefund = default(int);
            _dailyTotalRefundPrice = default(double);
            _dailyTotalProfit = default(double);
            _termTotalCustomer = default(int);
            _termTotalPcs = default(int);
            _termTotalActualPrice = default(double);
            _termTotalPlannedPrice = default(double);
            _termTotalWeight = default(int);
            _termTotalDiscountPrice = default(double);
            _termTotalNumberOfRefund = default(int);
            _termTotalRefundPrice = default(double);
            _termTotalProfit = default(double);

        }

        #endregion // Public methods
    }
}
