/*
 * Holds one receipt-buffer line item as a flat set of stored values: prices and discounts, tax,
 * points, traceability codes, dates, store and clerk numbers, and a list of item names. The values
 * can be persisted both by the runtime through [Serializable] and by XmlSerializer through the
 * public read/write properties. Apart from RecordIndex, RecordNumber and the two aliases at the
 * end, every property reads and writes its own private backing field with no checks or side
 * effects. The default constructor calls Reset, which gives every field a starting value; the
 * other constructors do not call it themselves. IpAddress and EanData are XmlIgnore'd aliases, so
 * each of those values is written to XML once.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.ComponentModel.DataAnnotations;

using Synenia.Driver.YapDigiFiles.Exceptions;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Record type for one receipt-buffer entry, derived from YapDigiAbstractFile; the override
    /// keywords below show that the base type declares RecordNumber and Reset as overridable
    /// members. [Serializable] lets runtime serialization copy the private fields directly. XML
    /// serialization works only through public properties that have both a getter and a setter, so
    /// the fields and the properties must describe the same state.
    /// </summary>
    [Serializable]
    public class YapDigiRTReceiptBufferFile : YapDigiAbstractFile
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public YapDigiRTReceiptBufferFile()
            : base()
        {
            // Reset runs after base(), so every field of this class ends at its Reset value: 0,
            // DateTime.MinValue, String.Empty or an empty ItemNames list. XmlSerializer needs a
            // parameterless constructor and builds objects through it when deserializing. As a
            // result, any element missing from an XML document keeps its Reset value; for example,
            // a record with no ItemNames element still has an empty, usable list. The other
            // constructors do not make this call in their own bodies.
            this.Reset();
        }

        /// <summary>
        /// Hands the record number and deletion flag to the base constructor unchanged. This
        /// constructor does not call Reset itself, so the string fields and ItemNames are not set
        /// to String.Empty or an empty list here. Value-type fields hold their CLR defaults; for
        /// DateTime that default is the same as DateTime.MinValue.
        /// </summary>
        public YapDigiRTReceiptBufferFile(Int32 recordNumber, Boolean flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        /// <summary>
        /// Same as the two-argument constructor, with the corrupted flag also passed straight to
        /// the base class. Its body does not call Reset either, so the same starting state applies
        /// to the strings and ItemNames.
        /// </summary>
        public YapDigiRTReceiptBufferFile(Int32 recordNumber, Boolean flagForDeleting, Boolean isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted)
        {
        }

        /// <summary>
        /// To set Index (Primary Key) of this record.
        /// </summary>
        /// <param name="recordIndex">Record reference index.</param>
        public YapDigiRTReceiptBufferFile(Int32 recordIndex)
            : base()
        {
            // Assigning through the RecordIndex property rather than the field applies its
            // non-negative rule during construction. For example, an argument of 7 gives
            // RecordIndex 7, while -3 makes the constructor throw
            // YapDigiFileInvalidFieldValueException. Unlike the default constructor, Reset is not
            // called in this body.
            this.RecordIndex = recordIndex;
        }

        /// <summary>
        /// RecordNumber and RecordIndex share the single _RecordIndex field, so both names always
        /// read the same value. XmlIgnore keeps this alias out of XML, which leaves RecordIndex as
        /// the only element that carries the record's index.
        /// </summary>
        [XmlIgnore]
        public override Int32 RecordNumber
        {
            get
            {
                return _RecordIndex;
            }
            protected set
            {
                // The protected setter writes through RecordIndex rather than the field, so
                // derived and base code that assigns RecordNumber is held to the same non-negative
                // rule. A negative value throws here as well.
                this.RecordIndex = value;
            }
        }

        /// <summary>
        /// レコード参照Index
        /// </summary>
        public Int32 RecordIndex
        {
            get { return _RecordIndex; }
            set
            {
                // Zero is accepted, so the valid range is 0 to Int32.MaxValue. For example, 0 and
                // 12 are stored, while -1 throws and the previous index stays in the field.
                if (value > -1)
                {
                    _RecordIndex = value;
                }
                else
                {
                    // this.RecordNumber is read before anything is assigned, so the exception
                    // reports the index the record already had, not the rejected value. For
                    // example, setting -4 on a record whose index is 9 reports 9. XmlSerializer
                    // calls this setter during deserialization, so a negative RecordIndex in a
                    // document makes Deserialize fail.
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "RecordIndex");
                }
            }
        }


        /// <summary>
        /// アイテムステータス
        /// </summary>
        public Int32 ItemStatus
        {
            get { return _ItemStatus; }
            set { _ItemStatus = value; }
        }


        /// <summary>
        /// ＰＬＵ番号
        /// </summary>
        public Int32 PluNumber
        {
            get { return _PluNumber; }
            set { _PluNumber = value; }
        }


        /// <summary>
        /// 大分類番号
        /// </summary>
        public Int32 MainGroupNumber
        {
            get { return _MainGroupNumber; }
            set { _MainGroupNumber = value; }
        }


        /// <summary>
        /// 数量
        /// </summary>
        public Int32 Quantity
        {
            // Quantity and Weight are stored exactly as given. There is no range check, so zero
            // and negative counts are accepted here.
            get { return _Quantity; }
            set { _Quantity = value; }
        }


        /// <summary>
        /// 重量
        /// </summary>
        public Int32 Weight
        {
            get { return _Weight; }
            set { _Weight = value; }
        }


        /// <summary>
        /// 単価
        /// </summary>
        public Double UnitPrice
        {
            // Amounts in this class are Double and are stored without rounding. Sums built from
            // them can carry binary fractions; for example, 0.1 + 0.2 evaluates to
            // 0.30000000000000004. Any rounding to currency units has to be applied by whoever
            // computes the value.
            get { return _UnitPrice; }
            set { _UnitPrice = value; }
        }


        /// <summary>
        /// 単価割引後金額
        /// </summary>
        public Double UnitPriceAfterDiscount
        {
            // None of the price fields is derived from another inside this class. For example,
            // setting UnitPrice leaves UnitPriceAfterDiscount and UnitPriceDiscountAmount
            // untouched, so a caller that changes one price must set the related ones to
            // consistent values itself.
            get { return _UnitPriceAfterDiscount; }
            set { _UnitPriceAfterDiscount = value; }
        }


        /// <summary>
        /// 単価割引金額
        /// </summary>
        public Double UnitPriceDiscountAmount
        {
            get { return _UnitPriceDiscountAmount; }
            set { _UnitPriceDiscountAmount = value; }
        }


        /// <summary>
        /// 基準価格
        /// </summary>
        public Double NominalPrice
        {
            get { return _NominalPrice; }
            set { _NominalPrice = value; }
        }


        /// <summary>
        /// 実売価格
        /// </summary>
        public Double ActualPrice
        {
            get { return _ActualPrice; }
            set { _ActualPrice = value; }
        }


        /// <summary>
        /// 単価割引後税込金額
        /// </summary>
        public Double PriceAfterDiscountAndTax
        {
            // Like the other amounts, this tax-inclusive price is not calculated from TaxRate or
            // TaxValue here. It holds whatever the caller last assigned.
            get { return _PriceAfterDiscountAndTax; }
            set { _PriceAfterDiscountAndTax = value; }
        }


        /// <summary>
        /// 小計割引後金額
        /// </summary>
        public Double PriceAfterSubtotalDiscount
        {
            get { return _PriceAfterSubtotalDiscount; }
            set { _PriceAfterSubtotalDiscount = value; }
        }


        /// <summary>
        /// アップ変更後価格
        /// </summary>
        public Double PriceAfterUpOverride
        {
            get { return _PriceAfterUpOverride; }
            set { _PriceAfterUpOverride = value; }
        }


        /// <summary>
        /// 合計割引金額
        /// </summary>
        public Double TotalPriceDiscountAmount
        {
            get { return _TotalPriceDiscountAmount; }
            set { _TotalPriceDiscountAmount = value; }
        }


        /// <summary>
        /// 合計端数処理後金額
        /// </summary>
        public Double ItemPriceAfterTotalRounding
        {
            get { return _ItemPriceAfterTotalRounding; }
            set { _ItemPriceAfterTotalRounding = value; }
        }


        /// <summary>
        /// 税率番号
        /// </summary>
        public Double TaxRateNumber
        {
            get { return _TaxRateNumber; }
            set { _TaxRateNumber = value; }
        }


        /// <summary>
        /// Ｂステータス
        /// </summary>
        public Int32 StatusB
        {
            get { return _StatusB; }
            set { _StatusB = value; }
        }


        /// <summary>
        /// 税率
        /// </summary>
        public Double TaxRate
        {
            // TaxRate, TaxValue and TaxValueAfterSubtotalDiscount are independent stored values.
            // Changing the rate does not recompute either tax amount.
            get { return _TaxRate; }
            set { _TaxRate = value; }
        }


        /// <summary>
        /// 消費税
        /// </summary>
        public Double TaxValue
        {
            get { return _TaxValue; }
            set { _TaxValue = value; }
        }


        /// <summary>
        /// 小計割引後税額
        /// </summary>
        public Double TaxValueAfterSubtotalDiscount
        {
            get { return _TaxValueAfterSubtotalDiscount; }
            set { _TaxValueAfterSubtotalDiscount = value; }
        }


        /// <summary>
        /// 特売番号
        /// </summary>
        public Int32 SpecialPriceNumber
        {
            get { return _SpecialPriceNumber; }
            set { _SpecialPriceNumber = value; }
        }


        /// <summary>
        /// スケール番号
        /// </summary>
        public Int32 ScaleNumber
        {
            get { return _ScaleNumber; }
            set { _ScaleNumber = value; }
        }


        /// <summary>
        /// ポイント1値
        /// </summary>
        public Double ValueOfPoint1
        {
            // The two point sets each keep a value and an amount in separate fields. This class
            // does not link them, so each of the four must be assigned on its own.
            get { return _ValueOfPoint1; }
            set { _ValueOfPoint1 = value; }
        }


        /// <summary>
        /// ポイント1金額
        /// </summary>
        public Double PriceOfPoint1
        {
            get { return _PriceOfPoint1; }
            set { _PriceOfPoint1 = value; }
        }


        /// <summary>
        /// ポイント2値
        /// </summary>
        public Double ValueOfPoint2
        {
            get { return _ValueOfPoint2; }
            set { _ValueOfPoint2 = value; }
        }


        /// <summary>
        /// ポイント2金額
        /// </summary>
        public Double PriceOfPoint2
        {
            get { return _PriceOfPoint2; }
            set { _PriceOfPoint2 = value; }
        }


        /// <summary>
        /// 風袋値
        /// </summary>
        public Int32 TareValue
        {
            // The tare is kept as an Int32 with no range check, in the same integer form as
            // Weight.
            get { return _TareValue; }
            set { _TareValue = value; }
        }


        /// <summary>
        /// スパステータス
        /// </summary>
        public Int32 StepPointDiscountStatus
        {
            get { return _StepPointDiscountStatus; }
            set { _StepPointDiscountStatus = value; }
        }


        /// <summary>
        /// 値下ステータス
        /// </summary>
        public Int32 MarkdownStatus
        {
            get { return _MarkdownStatus; }
            set { _MarkdownStatus = value; }
        }


        /// <summary>
        /// 広告フリー重量
        /// </summary>
        public Int32 PublicityFreeWeight
        {
            get { return _PublicityFreeWeight; }
            set { _PublicityFreeWeight = value; }
        }


        /// <summary>
        /// 広告加点値
        /// </summary>
        public Double PublicityBonusPoint
        {
            get { return _PublicityBonusPoint; }
            set { _PublicityBonusPoint = value; }
        }


        /// <summary>
        /// 広告フリー数量
        /// </summary>
        public Int32 PublicityFreeQuantity
        {
            get { return _PublicityFreeQuantity; }
            set { _PublicityFreeQuantity = value; }
        }


        /// <summary>
        /// 生産国コード
        /// </summary>
        public Int32 TraceabilityBornCountry
        {
            // Traceability codes are plain integers that are never checked here. Reset sets them
            // to 0.
            get { return _TraceabilityBornCountry; }
            set { _TraceabilityBornCountry = value; }
        }


        /// <summary>
        /// 肥育コード
        /// </summary>
        public Int32 TraceabilityFattenCountry
        {
            get { return _TraceabilityFattenCountry; }
            set { _TraceabilityFattenCountry = value; }
        }


        /// <summary>
        /// わな病コード
        /// </summary>
        public Int32 TraceabilitySlaughterhouse
        {
            get { return _TraceabilitySlaughterhouse; }
            set { _TraceabilitySlaughterhouse = value; }
        }


        /// <summary>
        /// 加工国コード１
        /// </summary>
        public Int32 TraceabilitySlaughterCountry
        {
            get { return _TraceabilitySlaughterCountry; }
            set { _TraceabilitySlaughterCountry = value; }
        }


        /// <summary>
        /// 加工国コード２
        /// </summary>
        public Int32 TraceabilityCuttingHall
        {
            get { return _TraceabilityCuttingHall; }
            set { _TraceabilityCuttingHall = value; }
        }


        /// <summary>
        /// 加工国コード３
        /// </summary>
        public Int32 TraceabilityCuttingCountry
        {
            get { return _TraceabilityCuttingCountry; }
            set { _TraceabilityCuttingCountry = value; }
        }


        /// <summary>
        /// 基準となる日付
        /// </summary>
        public DateTime TraceabilityReferenceDate
        {
            // Reset gives this date DateTime.MinValue. That value also equals default(DateTime),
            // so the date reads the same whether Reset ran or not.
            get { return _TraceabilityReferenceDate; }
            set { _TraceabilityReferenceDate = value; }
        }


        /// <summary>
        /// 原産国コード
        /// </summary>
        public Int32 TraceabilityOriginCountry
        {
            get { return _TraceabilityOriginCountry; }
            set { _TraceabilityOriginCountry = value; }
        }


        /// <summary>
        /// 販売期限日付計算基準コード
        /// </summary>
        public String TraceabilityReferenceCode
        {
            // The setter accepts null. After Reset the value is String.Empty, but only until a
            // caller assigns null.
            get { return _TraceabilityReferenceCode; }
            set { _TraceabilityReferenceCode = value; }
        }


        /// <summary>
        /// 基準となる日付の種別
        /// </summary>
        public Int32 TraceabilityReferenceType
        {
            get { return _TraceabilityReferenceType; }
            set { _TraceabilityReferenceType = value; }
        }


        /// <summary>
        /// 部門番号
        /// </summary>
        public Int32 DepartmentNumber
        {
            get { return _DepartmentNumber; }
            set { _DepartmentNumber = value; }
        }


        /// <summary>
        /// 店舗番号
        /// </summary>
        public Int32 StoreNumber
        {
            get { return _StoreNumber; }
            set { _StoreNumber = value; }
        }


        /// <summary>
        /// 担当者番号
        /// </summary>
        public Int32 ClerkNumber
        {
            get { return _ClerkNumber; }
            set { _ClerkNumber = value; }
        }


        /// <summary>
        /// 取引日時
        /// </summary>
        public DateTime TransactionDateTime
        {
            // The DateTime is stored as assigned, and its Kind is kept unchanged by this class.
            get { return _TransactionDateTime; }
            set { _TransactionDateTime = value; }
        }


        /// <summary>
        /// メンテナンスＰＣのIPアドレス
        /// </summary>
        public String IPAddress
        {
            // This is the serialized copy of the value. IpAddress at the end of the class reads
            // and writes this same field.
            get { return _IPAddress; }
            set { _IPAddress = value; }
        }


        /// <summary>
        /// 商品の利益
        /// </summary>
        public Double Profit
        {
            get { return _Profit; }
            set { _Profit = value; }
        }


        /// <summary>
        /// 商品コード
        /// </summary>
        public Int32 ItemCode
        {
            get { return _ItemCode; }
            set { _ItemCode = value; }
        }


        /// <summary>
        /// 商品ＩＤ
        /// </summary>
        public Int32 ItemId
        {
            get { return _ItemId; }
            set { _ItemId = value; }
        }


        /// <summary>
        /// レシート用ラベル番号
        /// </summary>
        public Int32 ReceiptOrLabel
        {
            get { return _ReceiptOrLabel; }
            set { _ReceiptOrLabel = value; }
        }


        /// <summary>
        /// 消費税グループ
        /// </summary>
        public Int32 TaxGroup
        {
            get { return _TaxGroup; }
            set { _TaxGroup = value; }
        }


        /// <summary>
        /// 商品名称
        /// </summary>
        public List<YapDigiDeviceString> ItemNames
        {
            // The setter stores the given list reference as is, including null. The getter returns
            // that same list, so a caller that adds names through ItemNames changes this record
            // directly. Reset installs a new empty list rather than clearing the old one. A list
            // obtained before Reset therefore keeps its entries and is no longer part of the
            // record.
            get { return itemNames; }
            set { itemNames = value; }
        }


        /// <summary>
        /// 商品原価
        /// </summary>
        public Double Cost
        {
            get { return _Cost; }
            set { _Cost = value; }
        }


        /// <summary>
        /// コリコンテンツ識別コード
        /// </summary>
        public Int32 ColliContentNumber
        {
            get { return _ColliContentNumber; }
            set { _ColliContentNumber = value; }
        }


        /// <summary>
        /// 特売セールスマルチ番号
        /// </summary>
        public Int32 SpecialSalesMultilevelNumber
        {
            get { return _SpecialSalesMultilevelNumber; }
            set { _SpecialSalesMultilevelNumber = value; }
        }


        /// <summary>
        /// 特売セールス適用ブレークポイント値
        /// </summary>
        public Int32 SpecialSalesAppliedBreakpoint
        {
            get { return _SpecialSalesAppliedBreakpoint; }
            set { _SpecialSalesAppliedBreakpoint = value; }
        }


        /// <summary>
        /// 品切日付
        /// </summary>
        public DateTime SellByDate
        {
            // SellByDate and UsedByDate are DateTime.MinValue after Reset.
            get { return _SellByDate; }
            set { _SellByDate = value; }
        }

        /// <summary>
        /// 賞味期限
        /// </summary>
        public DateTime UsedByDate
        {
            get { return _UsedByDate; }
            set { _UsedByDate = value; }
        }

        /// <summary>
        /// JAN13
        /// </summary>
        public String EANData
        {
            // EanData at the end of the class is an alias of this property. In XML the value
            // appears only under the EANData name.
            get { return _EANData; }
            set { _EANData = value; }
        }


        /// <summary>
        /// JAN13-GTIN
        /// </summary>
        public String TraceabilityGTIN
        {
            get { return _TraceabilityGTIN; }
            set { _TraceabilityGTIN = value; }
        }


        /// <summary>
        /// 種別
        /// </summary>
        public Int32 TraceabilityKind
        {
            get { return _TraceabilityKind; }
            set { _TraceabilityKind = value; }
        }


        /// <summary>
        /// カテゴリ
        /// </summary>
        public Int32 TraceabilityCategory
        {
            get { return _TraceabilityCategory; }
            set { _TraceabilityCategory = value; }
        }


        /// <summary>
        /// 品種
        /// </summary>
        public Int32 TraceabilityBreed
        {
            get { return _TraceabilityBreed; }
            set { _TraceabilityBreed = value; }
        }


        /// <summary>
        /// ロット番号
        /// </summary>
        public String TraceabilityLotNumber
        {
            get { return _TraceabilityLotNumber; }
            set { _TraceabilityLotNumber = value; }
        }


        /// <summary>
        /// 連絡先(固定長)
        /// </summary>
        public String TraceabilityContactRef
        {
            get { return _TraceabilityContactRef; }
            set { _TraceabilityContactRef = value; }
        }


        /// <summary>
        /// 入荷日
        /// </summary>
        public Int32 TraceabilityEatDate
        {
            // This date is kept as an Int32 rather than a DateTime, so its Reset value is 0, not
            // DateTime.MinValue.
            get { return _TraceabilityEatDate; }
            set { _TraceabilityEatDate = value; }
        }


        /// <summary>
        /// 個体重量
        /// </summary>
        public Int32 TraceabilityWeight
        {
            get { return _TraceabilityWeight; }
            set { _TraceabilityWeight = value; }
        }


        /// <summary>
        /// 個体Id
        /// </summary>
        public Int32 TraceabilityId
        {
            get { return _TraceabilityId; }
            set { _TraceabilityId = value; }
        }


        /// <summary>
        /// 小計
        /// </summary>
        public Double SubTotal
        {
            // SubTotal is stored per record. Nothing in this class sums item prices into it.
            get { return _SubTotal; }
            set { _SubTotal = value; }
        }


        /// <summary>
        /// クーポン番号
        /// </summary>
        public Int32 CouponNumber
        {
            get { return _CouponNumber; }
            set { _CouponNumber = value; }
        }


        /// <summary>
        /// クーポン印刷枚数カウント
        /// </summary>
        public Int32 NumberOfCouponPrinted
        {
            // The printed-coupon count is not incremented anywhere in this class. It changes only
            // when a caller sets it.
            get { return _NumberOfCouponPrinted; }
            set { _NumberOfCouponPrinted = value; }
        }


        /// <summary>
        /// 印刷担当者分類番号メーカー参照
        /// </summary>
        public Int32 PrintingClerkNumber
        {
            get { return _PrintingClerkNumber; }
            set { _PrintingClerkNumber = value; }
        }


        /// <summary>
        /// 印刷日付クーポン用（保留）
        /// </summary>
        public DateTime PrintingDate
        {
            get { return _PrintingDate; }
            set { _PrintingDate = value; }
        }


        /// <summary>
        /// 総消去ステータス
        /// </summary>
        public Int32 TotalClearStatus
        {
            get { return _TotalClearStatus; }
            set { _TotalClearStatus = value; }
        }


        /// <summary>
        /// Ｃステータス
        /// </summary>
        public Int32 StatusC
        {
            get { return _StatusC; }
            set { _StatusC = value; }
        }


        /// <summary>
        /// レベル６割引タイプ
        /// </summary>
        public Int32 Level6DiscountType
        {
            get { return _Level6DiscountType; }
            set { _Level6DiscountType = value; }
        }


        /// <summary>
        /// レベル６割引金額
        /// </summary>
        public Double Level6DiscountAmount
        {
            get { return _Level6DiscountAmount; }
            set { _Level6DiscountAmount = value; }
        }


        /// <summary>
        /// 補助コード
        /// </summary>
        public Int32 AuxiliaryCode
        {
            get { return _AuxiliaryCode; }
            set { _AuxiliaryCode = value; }
        }


        /// <summary>
        /// 保存件数
        /// </summary>
        public Int32 SavedCount
        {
            // SavedCount is a plain stored integer. This class never counts or updates it.
            get { return _SavedCount; }
            set { _SavedCount = value; }
        }


        /// <summary>
        /// グループ小計
        /// </summary>
        public Double GroupTotalAmount
        {
            get { return _GroupTotalAmount; }
            set { _GroupTotalAmount = value; }
        }


        /// <summary>
        /// 特別用コード
        /// </summary>
        public String SpecialCode
        {
            get { return _SpecialCode; }
            set { _SpecialCode = value; }
        }


        /// <summary>
        /// 得意先コード
        /// </summary>
        public Int32 CustomerCode
        {
            get { return _CustomerCode; }
            set { _CustomerCode = value; }
        }


        /// <summary>
        /// フリーコード（PLUマスターより）
        /// </summary>
        public String FreeCodeFromPLURecord
        {
            get { return _FreeCodeFromPLURecord; }
            set { _FreeCodeFromPLURecord = value; }
        }


        /// <summary>
        /// サーバー上の取差日時YYYMMDD
        /// </summary>
        public Int32 TraceabilityChangeDate
        {
            // A date held as a plain Int32 in the digit layout its summary gives. No parsing or
            // range check takes place, so any integer is accepted, including the 0 that Reset
            // assigns.
            get { return _TraceabilityChangeDate; }
            set { _TraceabilityChangeDate = value; }
        }
        #region Private Properties



        /// <summary>
        /// レコードインデックス
        /// 内部管理用
        /// </summary>
        private int _RecordIndex;


        /// <summary>
        /// アイテムステータス
        /// </summary>
        private int _ItemStatus;


        /// <summary>
        /// ＰＬＵ番号
        /// </summary>
        private int _PluNumber;


        /// <summary>
        /// 大分類番号
        /// </summary>
        private int _MainGroupNumber;


        /// <summary>
        /// 数量
        /// </summary>
        private int _Quantity;


        /// <summary>
        /// 重量
        /// </summary>
        private int _Weight;


        /// <summary>
        /// 単価
        /// </summary>
        private double _UnitPrice;


        /// <summary>
        /// 単価割引後金額
        /// </summary>
        private double _UnitPriceAfterDiscount;


        /// <summary>
        /// 単価割引金額
        /// </summary>
        private double _UnitPriceDiscountAmount;


        /// <summary>
        /// 基準価格
        /// </summary>
        private double _NominalPrice;


        /// <summary>
        /// 実売価格
        /// </summary>
        private double _ActualPrice;


        /// <summary>
        /// 単価割引後税込金額
        /// </summary>
        private double _PriceAfterDiscountAndTax;


        /// <summary>
        /// 小計割引後金額
        /// </summary>
        private double _PriceAfterSubtotalDiscount;


        /// <summary>
        /// アップ変更後価格
        /// </summary>
        private double _PriceAfterUpOverride;


        /// <summary>
        /// 合計割引金額
        /// </summary>
        private double _TotalPriceDiscountAmount;


        /// <summary>
        /// 合計端数処理後金額
        /// </summary>
        private double _ItemPriceAfterTotalRounding;


        /// <summary>
        /// 税率番号
        /// </summary>
        private double _TaxRateNumber;


        /// <summary>
        /// Ｂステータス
        /// </summary>
        private int _StatusB;


        /// <summary>
        /// 税率
        /// </summary>
        private double _TaxRate;


        /// <summary>
        /// 消費税
        /// </summary>
        private double _TaxValue;


        /// <summary>
        /// 小計割引後税額
        /// </summary>
        private double _TaxValueAfterSubtotalDiscount;


        /// <summary>
        /// 特売番号
        /// </summary>
        private int _SpecialPriceNumber;


        /// <summary>
        /// スケール番号
        /// </summary>
        private int _ScaleNumber;


        /// <summary>
        /// ポイント1値
        /// </summary>
        private double _ValueOfPoint1;


        /// <summary>
        /// ポイント1金額
        /// </summary>
        private double _PriceOfPoint1;


        /// <summary>
        /// ポイント2値
        /// </summary>
        private double _ValueOfPoint2;


        /// <summary>
        /// ポイント2金額
        /// </summary>
        private double _PriceOfPoint2;


        /// <summary>
        /// 風袋値
        /// </summary>
        private int _TareValue;


        /// <summary>
        /// スパステータス
        /// </summary>
        private int _StepPointDiscountStatus;


        /// <summary>
        /// 値下ステータス
        /// </summary>
        private int _MarkdownStatus;


        /// <summary>
        /// 広告フリー重量
        /// </summary>
        private int _PublicityFreeWeight;


        /// <summary>
        /// 広告加点値
        /// </summary>
        private double _PublicityBonusPoint;


        /// <summary>
        /// 広告フリー数量
        /// </summary>
        private int _PublicityFreeQuantity;


        /// <summary>
        /// 生産国コード
        /// </summary>
        private int _TraceabilityBornCountry;


        /// <summary>
        /// 肥育コード
        /// </summary>
        private int _TraceabilityFattenCountry;


        /// <summary>
        /// わな病コード
        /// </summary>
        private int _TraceabilitySlaughterhouse;


        /// <summary>
        /// 加工国コード１
        /// </summary>
        private int _TraceabilitySlaughterCountry;


        /// <summary>
        /// 加工国コード２
        /// </summary>
        private int _TraceabilityCuttingHall;


        /// <summary>
        /// 加工国コード３
        /// </summary>
        private int _TraceabilityCuttingCountry;


        /// <summary>
        /// 基準となる日付
        /// </summary>
        private DateTime _TraceabilityReferenceDate;


        /// <summary>
        /// 原産国コード
        /// </summary>
        private int _TraceabilityOriginCountry;


        /// <summary>
        /// 販売期限日付計算基準コード
        /// </summary>
        private string _TraceabilityReferenceCode;


        /// <summary>
        /// 基準となる日付の種別
        /// </summary>
        private int _TraceabilityReferenceType;


        /// <summary>
        /// 部門番号
        /// </summary>
        private int _DepartmentNumber;


        /// <summary>
        /// 店舗番号
        /// </summary>
        private int _StoreNumber;


        /// <summary>
        /// 担当者番号
        /// </summary>
        private int _ClerkNumber;


        /// <summary>
        /// 取引日時
        /// </summary>
        private DateTime _TransactionDateTime;


        /// <summary>
        /// メンテナンスＰＣのIPアドレス
        /// </summary>
        private string _IPAddress;


        /// <summary>
        /// 商品の利益
        /// </summary>
        private double _Profit;


        /// <summary>
        /// 商品コード
        /// </summary>
        private int _ItemCode;


        /// <summary>
        /// 商品ＩＤ
        /// </summary>
        private int _ItemId;


        /// <summary>
        /// レシート用ラベル番号
        /// </summary>
        private int _ReceiptOrLabel;


        /// <summary>
        /// 消費税グループ
        /// </summary>
        private int _TaxGroup;


        /// <summary>
        /// 商品名称
        /// </summary>
        private List<YapDigiDeviceString> itemNames;


        /// <summary>
        /// 商品原価
        /// </summary>
        private double _Cost;


        /// <summary>
        /// コリコンテンツ識別コード
        /// </summary>
        private int _ColliContentNumber;


        /// <summary>
        /// 特売セールスマルチ番号
        /// </summary>
        private int _SpecialSalesMultilevelNumber;


        /// <summary>
        /// 特売セールス適用ブレークポイント値
        /// </summary>
        private int _SpecialSalesAppliedBreakpoint;


        /// <summary>
        /// 品切日付
        /// </summary>
        private DateTime _SellByDate;


        /// <summary>
        /// 賞味期限
        /// </summary>
        private DateTime _UsedByDate;


        /// <summary>
        /// JAN13
        /// </summary>
        private string _EANData;


        /// <summary>
        /// JAN13-GTIN
        /// </summary>
        private string _TraceabilityGTIN;


        /// <summary>
        /// 種別
        /// </summary>
        private int _TraceabilityKind;


        /// <summary>
        /// カテゴリ
        /// </summary>
        private int _TraceabilityCategory;


        /// <summary>
        /// 品種
        /// </summary>
        private int _TraceabilityBreed;


        /// <summary>
        /// ロット番号
        /// </summary>
        private string _TraceabilityLotNumber;


        /// <summary>
        /// 連絡先(固定長)
        /// </summary>
        private string _TraceabilityContactRef;


        /// <summary>
        /// 入荷日
        /// </summary>
        private int _TraceabilityEatDate;


        /// <summary>
        /// 個体重量
        /// </summary>
        private int _TraceabilityWeight;


        /// <summary>
        /// 個体Id
        /// </summary>
        private int _TraceabilityId;


        /// <summary>
        /// 小計
        /// </summary>
        private double _SubTotal;


        /// <summary>
        /// クーポン番号
        /// </summary>
        private int _CouponNumber;


        /// <summary>
        /// クーポン印刷枚数カウント
        /// </summary>
        private int _NumberOfCouponPrinted;


        /// <summary>
        /// 印刷担当者分類番号メーカー参照
        /// </summary>
        private int _PrintingClerkNumber;


        /// <summary>
        /// 印刷日付クーポン用（保留）
        /// </summary>
        private DateTime _PrintingDate;


        /// <summary>
        /// 総消去ステータス
        /// </summary>
        private int _TotalClearStatus;


        /// <summary>
        /// Ｃステータス
        /// </summary>
        private int _StatusC;


        /// <summary>
        /// レベル６割引タイプ
        /// </summary>
        private int _Level6DiscountType;


        /// <summary>
        /// レベル６割引金額
        /// </summary>
        private double _Level6DiscountAmount;


        /// <summary>
        /// 補助コード
        /// </summary>
        private int _AuxiliaryCode;


        /// <summary>
        /// 保存件数
        /// </summary>
        private int _SavedCount;


        /// <summary>
        /// グループ小計
        /// </summary>
        private double _GroupTotalAmount;


        /// <summary>
        /// 特別用コード
        /// </summary>
        private string _SpecialCode;


        /// <summary>
        /// 得意先コード
        /// </summary>
        private int _CustomerCode;


        /// <summary>
        /// フリーコード（PLUマスターより）
        /// </summary>
        private string _FreeCodeFromPLURecord;


        /// <summary>
        /// サーバー上の取差日時YYYMMDD
        /// </summary>
        private int _TraceabilityChangeDate;

        #endregion


        /// <summary>
        /// Puts every field of this class back to its starting value: numbers to 0, DateTime fields
        /// to DateTime.MinValue, strings to String.Empty and ItemNames to a new empty list. Because
        /// this is an override, a call made through a YapDigiAbstractFile reference runs this
        /// version. It does not call base.Reset, so state held by the base class stays as it was. A
        /// field added to this class must also be added here, or it keeps its old value across a
        /// Reset.
        /// </summary>
        public override void Reset()
        {
            // The field is written directly, bypassing the RecordIndex setter. Zero passes that
            // setter's check anyway, so the non-negative rule still holds. RecordNumber reads this
            // same field, so it also becomes 0.
            _RecordIndex = 0;
            _ItemStatus = 0;
            _PluNumber = 0;
            _MainGroupNumber = 0;
            _Quantity = 0;
            _Weight = 0;
            // Double fields receive the integer literal 0, which converts implicitly to 0.0.
            _UnitPrice = 0;
            _UnitPriceAfterDiscount = 0;
            _UnitPriceDiscountAmount = 0;
            _NominalPrice = 0;
            _ActualPrice = 0;
            _PriceAfterDiscountAndTax = 0;
            _PriceAfterSubtotalDiscount = 0;
            _PriceAfterUpOverride = 0;
            _TotalPriceDiscountAmount = 0;
            _ItemPriceAfterTotalRounding = 0;
            _TaxRateNumber = 0;
            _StatusB = 0;
            _TaxRate = 0;
            _TaxValue = 0;
            _TaxValueAfterSubtotalDiscount = 0;
            _SpecialPriceNumber = 0;
            _ScaleNumber = 0;
            _ValueOfPoint1 = 0;
            _PriceOfPoint1 = 0;
            _ValueOfPoint2 = 0;
            _PriceOfPoint2 = 0;
            _TareValue = 0;
            _StepPointDiscountStatus = 0;
            _MarkdownStatus = 0;
            _PublicityFreeWeight = 0;
            _PublicityBonusPoint = 0;
            _PublicityFreeQuantity = 0;
            _TraceabilityBornCountry = 0;
            _TraceabilityFattenCountry = 0;
            _TraceabilitySlaughterhouse = 0;
            _TraceabilitySlaughterCountry = 0;
            _TraceabilityCuttingHall = 0;
            _TraceabilityCuttingCountry = 0;
            // DateTime fields use DateTime.MinValue, which is identical to default(DateTime).
            _TraceabilityReferenceDate = DateTime.MinValue;
            _TraceabilityOriginCountry = 0;
            // Strings become String.Empty rather than null, so right after Reset callers can read
            // Length or compare values without a null check. This holds only until a setter
            // assigns null, since no setter here rejects it.
            _TraceabilityReferenceCode = String.Empty;
            _TraceabilityReferenceType = 0;
            _DepartmentNumber = 0;
            _StoreNumber = 0;
            _ClerkNumber = 0;
            _TransactionDateTime = DateTime.MinValue;
            _IPAddress = String.Empty;
            _Profit = 0;
            _ItemCode = 0;
            _ItemId = 0;
            _ReceiptOrLabel = 0;
            _TaxGroup = 0;
            // A new list object replaces the old one instead of the old one being cleared. Any
            // outside reference to the previous list keeps its contents.
            itemNames = new List<YapDigiDeviceString>();
            _Cost = 0;
            _ColliContentNumber = 0;
            _SpecialSalesMultilevelNumber = 0;
            _SpecialSalesAppliedBreakpoint = 0;
            _SellByDate = DateTime.MinValue;
            _UsedByDate = DateTime.MinValue;
            _EANData = String.Empty;
            _TraceabilityGTIN = String.Empty;
            _TraceabilityKind = 0;
            _TraceabilityCategory = 0;
            _TraceabilityBreed = 0;
            _TraceabilityLotNumber = String.Empty;
            _TraceabilityContactRef = String.Empty;
            // TraceabilityEatDate and TraceabilityChangeDate are integer dates, so they are reset
            // to 0 rather than DateTime.MinValue.
            _TraceabilityEatDate = 0;
            _TraceabilityWeight = 0;
            _TraceabilityId = 0;
            _SubTotal = 0;
            _CouponNumber = 0;
            _NumberOfCouponPrinted = 0;
            _PrintingClerkNumber = 0;
            _PrintingDate = DateTime.MinValue;
            _TotalClearStatus = 0;
            _StatusC = 0;
            _Level6DiscountType = 0;
            _Level6DiscountAmount = 0;
            _AuxiliaryCode = 0;
            _SavedCount = 0;
            _GroupTotalAmount = 0;
            _SpecialCode = String.Empty;
            _CustomerCode = 0;
            _FreeCodeFromPLURecord = String.Empty;
            _TraceabilityChangeDate = 0;
        }

        /// <summary>
        /// The same value as IPAddress.
        /// </summary>
        [XmlIgnore]
        public String IpAddress
        {
            // Reads and writes through IPAddress, so both names always hold the same string.
            // XmlIgnore keeps this second name out of XML, so the value is written once, under
            // IPAddress.
            get { return IPAddress; }
            set { IPAddress = value; }
        }

        /// <summary>
        /// The same value as EANData.
        /// </summary>
        [XmlIgnore]
        public String EanData
        {
            // The two names differ only in letter case. XmlSerializer treats element names as
            // case-sensitive, so without XmlIgnore the same value would be written twice, under
            // both EANData and EanData.
            get { return EANData; }
            set { EANData = value; }
        }
    }
}
