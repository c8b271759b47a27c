/*
 * Holds one department's sales totals as a serializable record: a non-negative department code,
 * the last update date, and four groups of six figures (customer count, piece count, actual price,
 * planned price, weight and gross profit) for the day, the month, the term and the previous month.
 * The department code doubles as the record number, so any read or write of RecordNumber, even
 * through the base type, is a read or write of DepartmentCode and passes its range check. Only the
 * department code is validated; every total and the date accept any value. Reset returns all
 * figures to zero and the date to DateTime.MinValue, and the parameterless constructor starts from
 * that state.
 */
using System;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// 部門ごとの合計属性クラス
    /// </summary>
    [Serializable]
    public class YapDigiDepartmentTotalFile : YapDigiAbstractFile
    {

#region メンバー変数

        /// <summary>
        /// Backing field for DepartmentCode and, through the RecordNumber override, for the record
        /// number; the property setter keeps it at zero or above, while Reset writes it directly.
        /// </summary>
        int departmentCode;
        /// <summary>
        /// Holds DateTime.MinValue after Reset.
        /// </summary>
        DateTime lastActualizationDate;
        /// <summary>
        /// Daily group: counts, pieces and weight are whole numbers, while the two prices and the
        /// profit are doubles; the same six-field layout repeats for the monthly, term and
        /// last-month groups below.
        /// </summary>
        int dailyTotalCustomer;
        int dailyTotalPcs;
        double dailyTotalActualPrice;
        double dailyTotalPlannedPrice;
        int dailyTotalWeight;
        double dailyTotalProfit;
        /// <summary>
        /// Monthly group, with the same six fields and types as the daily group.
        /// </summary>
        int monthlyTotalCustomer;
        int monthlyTotalPcs;
        double monthlyTotalActualPrice;
        double monthlyTotalPlannedPrice;
        int monthlyTotalWeight;
        double monthlyTotalProfit;
        /// <summary>
        /// Term group, same layout again.
        /// </summary>
        int termTotalCustomer;
        int termTotalPcs;
        double termTotalActualPrice;
        double termTotalPlannedPrice;
        int termTotalWeight;
        double termTotalProfit;
        /// <summary>
        /// Previous-month group, the last of the four.
        /// </summary>
        int lastMonthTotalCustomer;
        int lastMonthTotalPcs;
        double lastMonthTotalActualPrice;
        double lastMonthTotalPlannedPrice;
        int lastMonthTotalWeight;
        double lastMonthTotalProfit;
        #endregion
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public YapDigiDepartmentTotalFile()
        {
            // Clears every field, so a new record starts at code 0, zero totals and
            // DateTime.MinValue; the other constructors do not call Reset themselves.
            Reset();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="recordNumber"></param>
        /// <param name="flagForDeleting"></param>
        public YapDigiDepartmentTotalFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="recordNumber"></param>
        /// <param name="flagForDeleting"></param>
        /// <param name="isCorrupted"></param>
        public YapDigiDepartmentTotalFile(int recordNumber, bool flagForDeleting, bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted)
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="departmentCode">部門コード</param>
        public YapDigiDepartmentTotalFile(int departmentCode)
        {
            // Goes through the property rather than the field, so a negative code throws here: new
            // YapDigiDepartmentTotalFile(-1) fails, while 0 is accepted.
            DepartmentCode = departmentCode;
        }

        #endregion
        #region プロパティ

        /// <summary>
        /// レコード番号
        /// 部門コードの簡略プロパティ
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override int RecordNumber
        {
            // Reading the record number returns the department code, so a record for department 15
            // reports record number 15.
            get { return DepartmentCode; }
            // Writing the record number goes through DepartmentCode's setter, so the same
            // non-negative rule applies; because this setter is protected, outside code changes
            // the key only through DepartmentCode.
            protected set { DepartmentCode = value; }
        }

        /// <summary>
        /// 部門コード
        /// </summary>
        public int DepartmentCode
        {
            get { return departmentCode; }
            set
            {
                // Zero and every positive value are allowed; only negatives are rejected, and the
                // stored code stays unchanged when they are.
                if (value > -1)
                {
                    departmentCode = value;
                }
                else
                {
                    // The exception carries the class name, the current record number and the
                    // field name; since RecordNumber reads departmentCode, it reports the old
                    // code, e.g. assigning -3 on department 12 reports 12.
                    throw new YapDigiFileInvalidFieldValueException( GetType().Name, RecordNumber, "DepartmentCode");
                }
            }
        }

        /// <summary>
        /// 最終更新日
        /// </summary>
        public DateTime LastActualizationDate
        {
            get { return lastActualizationDate; }
            // Any DateTime is stored as given, with no range or ordering check.
            set { lastActualizationDate = value; }
        }

        /// <summary>
        /// 日計客数
        /// </summary>
        public int DailyTotalCustomer
        {
            get { return dailyTotalCustomer; }
            // This setter and the other total setters store the value as given, with no check for
            // negatives or overflow.
            set { dailyTotalCustomer = value; }
        }

        /// <summary>
        /// 日計個数
        /// </summary>
        public int DailyTotalPcs
        {
            get { return dailyTotalPcs; }
            set { dailyTotalPcs = value; }
        }

        /// <summary>
        /// 日計実売価
        /// </summary>
        public double DailyTotalActualPrice
        {
            get { return dailyTotalActualPrice; }
            set { dailyTotalActualPrice = value; }
        }

        /// <summary>
        /// 日計計画価
        /// </summary>
        public double DailyTotalPlannedPrice
        {
            get { return dailyTotalPlannedPrice; }
            set { dailyTotalPlannedPrice = value; }
        }

        /// <summary>
        /// 日計重量
        /// </summary>
        public int DailyTotalWeight
        {
            get { return dailyTotalWeight; }
            set { dailyTotalWeight = value; }
        }

        /// <summary>
        /// 日計荒利金額
        /// </summary>
        public double DailyTotalProfit
        {
            get { return dailyTotalProfit; }
            set { dailyTotalProfit = value; }
        }

        /// <summary>
        /// 月計客数
        /// </summary>
        public int MonthlyTotalCustomer
        {
            get { return monthlyTotalCustomer; }
            set { monthlyTotalCustomer = value; }
        }

        /// <summary>
        /// 月計個数
        /// </summary>
        public int MonthlyTotalPcs
        {
            get { return monthlyTotalPcs; }
            set { monthlyTotalPcs = value; }
        }

        /// <summary>
        /// 月計実売価
        /// </summary>
        public double MonthlyTotalActualPrice
        {
            get { return monthlyTotalActualPrice; }
            set { monthlyTotalActualPrice = value; }
        }

        /// <summary>
        /// 月計計画価
        /// </summary>
        public double MonthlyTotalPlannedPrice
        {
            get { return monthlyTotalPlannedPrice; }
            set { monthlyTotalPlannedPrice = value; }
        }

        /// <summary>
        /// 月計重量
        /// </summary>
        public int MonthlyTotalWeight
        {
            get { return monthlyTotalWeight; }
            set { monthlyTotalWeight = value; }
        }

        /// <summary>
        /// 月計荒利金額
        /// </summary>
        public double MonthlyTotalProfit
        {
            get { return monthlyTotalProfit; }
            set { monthlyTotalProfit = value; }
        }

        /// <summary>
        /// 任意期間計客数
        /// </summary>
        public int TermTotalCustomer
        {
            get { return termTotalCustomer; }
            set { termTotalCustomer = value; }
        }

        /// <summary>
        /// 任意期間計個数
        /// </summary>
        public int TermTotalPcs
        {
            get { return termTotalPcs; }
            set { termTotalPcs = value; }
        }

        /// <summary>
        /// 任意期間計実売価
        /// </summary>
        public double TermTotalActualPrice
        {
            get { return termTotalActualPrice; }
            set { termTotalActualPrice = value; }
        }

        /// <summary>
        /// 任意期間計計画価
        /// </summary>
        public double TermTotalPlannedPrice
        {
            get { return termTotalPlannedPrice; }
            set { termTotalPlannedPrice = value; }
        }

        /// <summary>
        /// 任意期間計重量
        /// </summary>
        public int TermTotalWeight
        {
            get { return termTotalWeight; }
            set { termTotalWeight = value; }
        }

        /// <summary>
        /// 任意期間計荒利金額
        /// </summary>
        public double TermTotalProfit
        {
            get { return termTotalProfit; }
            set { termTotalProfit = value; }
        }

        /// <summary>
        /// 前月客数
        /// </summary>
        public int LastMonthTotalCustomer
        {
            get { return lastMonthTotalCustomer; }
            set { lastMonthTotalCustomer = value; }
        }

        /// <summary>
        /// 前月個数
        /// </summary>
        public int LastMonthTotalPcs
        {
            get { return lastMonthTotalPcs; }
            set { lastMonthTotalPcs = value; }
        }

        /// <summary>
        /// 前月実売価
        /// </summary>
        public double LastMonthTotalActualPrice
        {
            get { return lastMonthTotalActualPrice; }
            set { lastMonthTotalActualPrice = value; }
        }

        /// <summary>
        /// 前月計画価
        /// </summary>
        public double LastMonthTotalPlannedPrice
        {
            get { return lastMonthTotalPlannedPrice; }
            set { lastMonthTotalPlannedPrice = value; }
        }

        /// <summary>
        /// 前月重量
        /// </summary>
        public int LastMonthTotalWeight
        {
            get { return lastMonthTotalWeight; }
            set { lastMonthTotalWeight = value; }
        }

        /// <summary>
        /// 前月荒利金額
        /// </summary>
        public double LastMonthTotalProfit
        {
            get { return lastMonthTotalProfit; }
            set { lastMonthTotalProfit = value; }
        }

        #endregion
        #region メソッド

        /// <summary>
        /// すべてのフィールドのクリア
        /// </summary>
        public override void Reset()
        {
            // Assigns the field directly and skips the setter; zero would pass its check anyway.
            departmentCode = 0;
            lastActualizationDate = DateTime.MinValue;
            // All twenty-four totals go back to zero, so a reused instance carries nothing over
            // from its previous record.
            dailyTotalCustomer = 0;
            dailyTotalPcs = 0;
            dailyTotalActualPrice = 0;
            dailyTotalPlannedPrice = 0;
            dailyTotalWeight = 0;
            dailyTotalProfit = 0;
            monthlyTotalCustomer = 0;
            monthlyTotalPcs = 0;
            monthlyTotalActualPrice = 0;
            monthlyTotalPlannedPrice = 0;
            monthlyTotalWeight = 0;
            monthlyTotalProfit = 0;
            termTotalCustomer = 0;
            termTotalPcs = 0;
            termTotalActualPrice = 0;
            termTotalPlannedPrice = 0;
            termTotalWeight = 0;
            termTotalProfit = 0;
            lastMonthTotalCustomer = 0;
            lastMonthTotalPcs = 0;
            lastMonthTotalActualPrice = 0;
            lastMonthTotalPlannedPrice = 0;
            lastMonthTotalWeight = 0;
            lastMonthTotalProfit = 0;
        }

        #endregion
    } // class YapDigiDepartmentTotalFile
} // namespace Synenia.Driver.YapDigiFiles
