/*
 * Holds one PLU's sales totals as a serializable record derived from YapDigiAbstractFile: identity
 * data (PLU number, EAN string, main group code, last actualization date) plus thirty plain
 * counters in six blocks of five, covering day and term totals for all goods, for prepacked goods
 * and by price category. Each block keeps actual sum, planned sum and profit as double and piece
 * count and weight as int. The PLU number doubles as the record number and is the only validated
 * value; every other property stores what it is given. Reset returns every value to zero, empty or
 * DateTime.MinValue, and the parameterless constructor relies on it to start a fresh instance.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Synenia.Driver.YapDigiFiles.Exceptions;

// ReSharper disable InconsistentNaming

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Общий файл сводных итогов по PLU
    /// </summary>
    [Serializable]
    public class YapDigiPLUTotalFile : YapDigiAbstractFile
    {
        // Номер PLU
        private int _pluNumber;

        // ШК PLU
        private string _eanData;

        // Код общей группы
        private int _mainGroupCode;

        //Сумма, дневной факт
        private double _DayTotalActualSum;

        //Сумма, дневной план
        private double _DayTotalPlannedSum;

        //Количество, дневное
        private int _DayTotalCount;

        //Вес, дневной
        private int _DayTotalWeight;

        //Прибыль, дневная
        private double _DayTotalProfit;

        //Сумма, с начала сроков факт
        private double _TermTotalActualSum;

        //Сумма, с начала сроков план
        private double _TermTotalPlannedSum;

        //Количество, с начала сроков
        private int _TermTotalCount;

        //Вес, с начала сроков
        private int _TermTotalWeight;

        //Прибыль, с начала сроков
        private double _TermTotalProfit;

        //Сумма dy нескл спец. ПЛУ, дневной факт
        private double _PrepackDayTotalActualSum;

        //Сумма нескл спец. ПЛУ, дневной план
        private double _PrepackDayTotalPlannedSum;

        //Количество нескл спец. ПЛУ, дневное
        private int _PrepackDayTotalCount;

        //Вес нескл спец. ПЛУ, дневной
        private int _PrepackDayTotalWeight;

        //Прибыль нескл спец. ПЛУ, дневная
        private double _PrepackDayTotalProfit;

        //Сумма, с начала сроков факт нескл спец. ПЛУ
        private double _PrepackTermTotalActualSum;

        //Сумма, с начала сроков план нескл спец. ПЛУ
        private double _PrepackTermTotalPlannedSum;

        //Количество, с начала сроков нескл спец. ПЛУ
        private int _PrepackTermTotalCount;

        //Вес, с начала сроков нескл спец. ПЛУ
        private int _PrepackTermTotalWeight;

        //Прибыль, с начала сроков нескл спец. ПЛУ
        private double _PrepackTermTotalProfit;

        //Сумма, дневной факт по ценовым категориям
        private double _DiscountTotalActualSum;

        //Сумма, дневной план по ценовым категориям
        private double _DiscountTotalPlannedSum;

        //Количество, дневное по ценовым категориям
        private int _DiscountTotalCount;

        //Вес, дневной по ценовым категориям
        private int _DiscountTotalWeight;

        //Прибыль, дневная по ценовым категориям
        private double _DiscountTotalProfit;

        //Сумма, с начала сроков факт по ценовым категориям
        private double _TermDiscountTotalActualSum;

        //Сумма, с начала сроков план по ценовым категориям
        private double _TermDiscountTotalPlannedSum;

        //Количество, с начала сроков по ценовым категориям
        private int _TermDiscountTotalCount;

        //Вес, с начала сроков по ценовым категориям
        private int _TermDiscountTotalWeight;

        //Прибыль, с начала сроков по ценовым категориям
        private double _TermDiscountTotalProfit;

        //
        // Конструкторы
        //

        public YapDigiPLUTotalFile()
        {
            // XmlSerializer creates instances through this public parameterless constructor, so a
            // deserialized record starts from the Reset values before its stored properties are
            // assigned.
            Reset();
        }

        /// <summary>
        /// Passes record data to the base class; unlike the parameterless constructor it does not
        /// call Reset itself.
        /// </summary>
        public YapDigiPLUTotalFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        /// <summary>
        /// Same as the two-argument form plus the corruption flag, also handed to the base class
        /// without a Reset call here.
        /// </summary>
        public YapDigiPLUTotalFile(int recordNumber, bool flagForDeleting, bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted)
        {
        }

        /// <summary>
        /// The implicit base() runs first and Reset is not called here, so only the PLU number is
        /// set explicitly.
        /// </summary>
        public YapDigiPLUTotalFile(int pluNumber)
        {
            // Assigned through the property rather than the field, so a negative argument throws
            // YapDigiFileInvalidFieldValueException and no object is produced.
            PLUNumber = pluNumber;
        }

        //
        // Свойства
        //

        [XmlIgnore]
        public override int RecordNumber
        {
            // The record number has no storage of its own: it is the PLU number, so both always
            // read the same value, and XmlIgnore keeps it out of XML so the value is written once,
            // under PLUNumber.
            get { return PLUNumber; }
            // Writing the record number goes through the PLUNumber setter and its non-negative
            // check.
            protected set { PLUNumber = value; }
        }

        /// <summary>
        /// The only validated property; 0 is allowed and is also the value Reset leaves.
        /// </summary>
        public int PLUNumber
        {
            get { return _pluNumber; }
            set
            {
                // Accepts 0 and above; for example 5 is stored, while -1 throws.
                if (value > -1)
                {
                    _pluNumber = value;
                }
                else
                {
                    // The exception is built before any assignment, so RecordNumber here reports
                    // the previous PLU number: with PLUNumber at 5, setting -3 throws carrying 5
                    // and leaves the field at 5.
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, "PLUNumber");
                }
            }
        }

        /// <summary>
        /// Auto-property without validation; Reset puts DateTime.MinValue here.
        /// </summary>
        public DateTime LastActualizationDate { get; set; }

        /// <summary>
        /// Stored as given, null included; Reset sets an empty string rather than null.
        /// </summary>
        public string EANData
        {
            get { return _eanData; }
            set { _eanData = value; }
        }

        /// <summary>
        /// Stored without any range check.
        /// </summary>
        public int MainGroupCode
        {
            get { return _mainGroupCode; }
            set { _mainGroupCode = value; }
        }

        /// <summary>
        /// Price properties expose the Sum fields, Pcs the Count fields and Daily the Day fields;
        /// every one of these setters stores the value unchecked, so negatives or unrounded doubles
        /// pass straight through.
        /// </summary>
        public double DailyTotalActualPrice
        {
            get { return _DayTotalActualSum; }
            set { _DayTotalActualSum = value; }
        }

        public double DailyTotalPlannedPrice
        {
            get { return _DayTotalPlannedSum; }
            set { _DayTotalPlannedSum = value; }
        }

        /// <summary>
        /// Counts and weights are int while sums and profit are double, so weight is held only as a
        /// whole number.
        /// </summary>
        public int DailyTotalPcs
        {
            get { return _DayTotalCount; }
            set { _DayTotalCount = value; }
        }

        public int DailyTotalWeight
        {
            get { return _DayTotalWeight; }
            set { _DayTotalWeight = value; }
        }

        public double DailyTotalProfit
        {
            get { return _DayTotalProfit; }
            set { _DayTotalProfit = value; }
        }

        /// <summary>
        /// The term block mirrors the daily block field for field in its own fields; nothing here
        /// derives one block from another, so keeping term totals in step with daily ones is up to
        /// the caller.
        /// </summary>
        public double TermTotalActualPrice
        {
            get { return _TermTotalActualSum; }
            set { _TermTotalActualSum = value; }
        }

        public double TermTotalPlannedPrice
        {
            get { return _TermTotalPlannedSum; }
            set { _TermTotalPlannedSum = value; }
        }

        public int TermTotalPcs
        {
            get { return _TermTotalCount; }
            set { _TermTotalCount = value; }
        }

        public int TermTotalWeight
        {
            get { return _TermTotalWeight; }
            set { _TermTotalWeight = value; }
        }

        public double TermTotalProfit
        {
            get { return _TermTotalProfit; }
            set { _TermTotalProfit = value; }
        }

        /// <summary>
        /// Prepack block: the same five values, kept apart from the overall totals and never added
        /// into them by this class.
        /// </summary>
        public double PrepackDailyTotalActualPrice
        {
            get { return _PrepackDayTotalActualSum; }
            set { _PrepackDayTotalActualSum = value; }
        }

        public double PrepackDailyTotalPlannedPrice
        {
            get { return _PrepackDayTotalPlannedSum; }
            set { _PrepackDayTotalPlannedSum = value; }
        }

        public int PrepackDailyTotalPcs
        {
            get { return _PrepackDayTotalCount; }
            set { _PrepackDayTotalCount = value; }
        }

        public int PrepackDailyTotalWeight
        {
            get { return _PrepackDayTotalWeight; }
            set { _PrepackDayTotalWeight = value; }
        }

        public double PrepackDailyTotalProfit
        {
            get { return _PrepackDayTotalProfit; }
            set { _PrepackDayTotalProfit = value; }
        }

        public double PrepackTermTotalActualPrice
        {
            get { return _PrepackTermTotalActualSum; }
            set { _PrepackTermTotalActualSum = value; }
        }

        public double PrepackTermTotalPlannedPrice
        {
            get { return _PrepackTermTotalPlannedSum; }
            set { _PrepackTermTotalPlannedSum = value; }
        }

        public int PrepackTermTotalPcs
        {
            get { return _PrepackTermTotalCount; }
            set { _PrepackTermTotalCount = value; }
        }

        public int PrepackTermTotalWeight
        {
            get { return _PrepackTermTotalWeight; }
            set { _PrepackTermTotalWeight = value; }
        }

        public double PrepackTermTotalProfit
        {
            get { return _PrepackTermTotalProfit; }
            set { _PrepackTermTotalProfit = value; }
        }

        /// <summary>
        /// Although Daily is missing from the name, the Discount properties map to the daily
        /// price-category fields; their term counterparts start with TermDiscount.
        /// </summary>
        public double DiscountTotalActualPrice
        {
            get { return _DiscountTotalActualSum; }
            set { _DiscountTotalActualSum = value; }
        }

        public double DiscountTotalPlannedPrice
        {
            get { return _DiscountTotalPlannedSum; }
            set { _DiscountTotalPlannedSum = value; }
        }

        public int DiscountTotalPcs
        {
            get { return _DiscountTotalCount; }
            set { _DiscountTotalCount = value; }
        }

        public int DiscountTotalWeight
        {
            get { return _DiscountTotalWeight; }
            set { _DiscountTotalWeight = value; }
        }

        public double DiscountTotalProfit
        {
            get { return _DiscountTotalProfit; }
            set { _DiscountTotalProfit = value; }
        }

        /// <summary>
        /// Term price-category block, the last of the six.
        /// </summary>
        public double TermDiscountTotalActualPrice
        {
            get { return _TermDiscountTotalActualSum; }
            set { _TermDiscountTotalActualSum = value; }
        }

        public double TermDiscountTotalPlannedPrice
        {
            get { return _TermDiscountTotalPlannedSum; }
            set { _TermDiscountTotalPlannedSum = value; }
        }

        public int TermDiscountTotalPcs
        {
            get { return _TermDiscountTotalCount; }
            set { _TermDiscountTotalCount = value; }
        }

        public int TermDiscountTotalWeight
        {
            get { return _TermDiscountTotalWeight; }
            set { _TermDiscountTotalWeight = value; }
        }

        public double TermDiscountTotalProfit
        {
            get { return _TermDiscountTotalProfit; }
            set { _TermDiscountTotalProfit = value; }
        }

        /// <summary>
        /// Writes the backing fields directly, bypassing the PLUNumber check, which 0 would pass
        /// anyway.
        /// </summary>
        public override void Reset()
        {
            // PLU 0 also makes RecordNumber read 0.
            _pluNumber = 0;
            // Empty string rather than null, so EANData is non-null right after Reset.
            _eanData = string.Empty;
            _mainGroupCode = 0;
            // DateTime.MinValue equals default(DateTime), so a reset record and one whose date was
            // never assigned carry the same value.
            LastActualizationDate = DateTime.MinValue;
            // Zeroing follows the property block order: day, term, prepack day, prepack term,
            // discount, term discount; a new total field needs its own line here or it survives a
            // Reset.
            _DayTotalActualSum = 0;
            _DayTotalPlannedSum = 0;
            _DayTotalCount = 0;
            _DayTotalWeight = 0;
            _DayTotalProfit = 0;
            // Term totals for all goods.
            _TermTotalActualSum = 0;
            _TermTotalPlannedSum = 0;
            _TermTotalCount = 0;
            _TermTotalWeight = 0;
            _TermTotalProfit = 0;
            // Daily prepack totals.
            _PrepackDayTotalActualSum = 0;
            _PrepackDayTotalPlannedSum = 0;
            _PrepackDayTotalCount = 0;
            _PrepackDayTotalWeight = 0;
            _PrepackDayTotalProfit = 0;
            // Term prepack totals.
            _PrepackTermTotalActualSum = 0;
            _PrepackTermTotalPlannedSum = 0;
            _PrepackTermTotalCount = 0;
            _PrepackTermTotalWeight = 0;
            _PrepackTermTotalProfit = 0;
            // Daily price-category totals.
            _DiscountTotalActualSum = 0;
            _DiscountTotalPlannedSum = 0;
            _DiscountTotalCount = 0;
            _DiscountTotalWeight = 0;
            _DiscountTotalProfit = 0;
            // Term price-category totals.
            _TermDiscountTotalActualSum = 0;
            _TermDiscountTotalPlannedSum = 0;
            _TermDiscountTotalCount = 0;
            _TermDiscountTotalWeight = 0;
            // Last of the thirty totals; the base class state is left to the base class.
            _TermDiscountTotalProfit = 0;
        }
    }
}
