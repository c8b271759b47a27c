/*
 * Holds one record as a flat set of validated properties on top of YapDigiAbstractFile. Each field
 * is a private backing value behind a property. Setters range-check or null-check the input and
 * throw YapDigiFileInvalidFieldValueException with the type name, the current record number and
 * the field name. Reset writes the defaults straight into the backing fields and skips those
 * checks, so several defaults are values that no setter would accept. RecordNumber and PLUNumber
 * share one backing field, and only the parameterless constructor runs Reset.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// The class is marked serializable, and XmlIgnore appears on RecordNumber, so XmlSerializer
    /// writes the record number only through PLUNumber. XmlSerializer needs the public
    /// parameterless constructor, which means a deserialized instance starts from Reset's defaults
    /// before its properties are assigned.
    /// </summary>
    [Serializable()]
    public class YapDigiPLUFile : YapDigiAbstractFile
    {
        /// <summary>
        /// These two barcode properties are auto-properties with no validation, and Reset does not
        /// touch them, so they stay at whatever was last assigned.
        /// </summary>
        public YapDigiMultiBarcode MultiBarcode1 { get; set; }

        public YapDigiMultiBarcode MultiBarcode2 { get; set; }

        /// <summary>
        /// This is the single backing store for both PLUNumber and RecordNumber, so writing through
        /// either property changes the other.
        /// </summary>
        private int _Number;
        private bool _Weighted;
        private double _UnitPrice;
        private YapUnitPriceBasedTypes _UnitPriceBased;
        private YapLabelTypes _Label1Format;
        private YapLabelTypes _Label2Format;
        private YapLabelTypes _LabelSubTotalFormat;
        private YapLabelTypes _LabelGrantTotalFormat;

        private YapBarcodeFormatTypes _BarcodeFormat;
        private YapBarcodeRightSideTypes _BarcodeRightSide;
        private string _EANData;

        /// <summary>
        /// The list-typed fields below are given fresh empty lists by Reset. Some of their setters
        /// refuse null and others accept it, as noted on each property.
        /// </summary>
        private List<YapDigiAdditionalBarcodeFormat> _AdditionalBarcodeFormats;
        private int _MainGroupCode;
        private int _SellByDate;
        private TimeSpan _SellByTime;
        private int _UsedByDate;
        private int _PackedDate;
        private TimeSpan _PackedTime;
        private double _Cost;
        private int _Quantity;
        private YapQuantitySymbolTypes _QuantitySymbolType;
        private int _PLUTare;
        private int _PercentageTare;
        private int _LinkedSpecialMessageNumber;
        private int _LinkedIngredientNumber;
        private int _LinkedAdvertisementNumber;
        private int _LinkedStorageTemperatureNumber;
        private int _ProductionPlaceNumber;
        /// <summary>
        /// Reset fills this with ten zeros rather than leaving it empty.
        /// </summary>
        private List<int> _Images;
        private int _ImageNumberPCScale;
        private string _VideoFileNamePCScale;
        private string _HTMLFileNamePCScale;
        private List<int> _LinkedTexts;
        private List<int> _LinkedSecondTexts;
        private bool _BeefLabeling;
        private int _TraceabilityNumber;
        private int _StorageTemperatureFirstLimit;
        private int _StorageTemperatureSecondLimit;
        private List<YapDigiDeviceString> _StorageTemperatureTexts;
        private YapDigiDiscount _Discount;
        private List<YapDigiDeviceString> _CommodityTexts;
        private List<YapDigiDeviceString> _Ingredients;
        private List<YapDigiDeviceString> _SpecialMessages;
        private string _FreeCode;
        private int _MinWeight;
        private int _MaxWeight;
        private int _LinkedNutritionNumber;
        private YapDigiNutritionFile _Nutritions;
        private YapDPSLabelerTypes _Labeler;
        private int _ShopCode;
        private int _ContainerTableNumber;

        /// <summary>
        /// Reset runs here so that every field it covers starts from a known default instead of the
        /// CLR zero or null.
        /// </summary>
        public YapDigiPLUFile()
            : base()
        {
            Reset();
        }

        /// <summary>
        /// Reset is not called here, so any field this class does not get from the base constructor
        /// keeps its CLR default value.
        /// </summary>
        public YapDigiPLUFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        { }

        /// <summary>
        /// Like the two-argument constructor, this one only forwards to the base and does not call
        /// Reset.
        /// </summary>
        public YapDigiPLUFile(int recordNumber, bool flagForDeleting, bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted)
        { }

        #region ## RecordNumber Field ##

        /// <summary>
        /// XmlIgnore keeps this property out of XML, so the same number is not written twice
        /// alongside PLUNumber.
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber
        {
            // This reads the same backing field as PLUNumber.
            get
            {
                return _Number;
            }
            // The value goes through PLUNumber, so the same 0 to 999996 check applies and an
            // out-of-range record number throws.
            protected set
            {
                this.PLUNumber = value;
            }
        }
        #endregion
        #region ## PLUNumber Field ##

        /// <summary>
        /// The number accepted here runs from 0 to 999996, both ends included.
        /// </summary>
        public int PLUNumber
        {
            get
            {
                return _Number;
            }
            set
            {
                // The exception is built with this.RecordNumber before the assignment, so it
                // reports the old number. For example, setting 1000000 on record 42 reports 42.
                if (value < 0 || value > 999996)
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "PLUNumber");

                _Number = value;
            }
        }
        #endregion
        #region ## IsWeighted Field ##

        public bool IsWeighted
        {
            get
            {
                return _Weighted;
            }
            set
            {
                _Weighted = value;
            }
        }
        #endregion
        #region ## UnitPrice Field ##

        /// <summary>
        /// This setter accepts any value greater than -1, which includes fractions between -1 and 0
        /// such as -0.5.
        /// </summary>
        public double UnitPrice
        {
            get
            {
                return _UnitPrice;
            }
            set
            {
                // The negated comparison also rejects NaN, because every comparison with NaN is
                // false. For example, NaN > -1 is false, so !(false) throws, while -0.5 > -1 is
                // true and the value is stored.
                if (!(value > -1d))
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "UnitPrice");

                _UnitPrice = value;
            }
        }
        #endregion
        #region ## UnitPriceBased Field ##

        public YapUnitPriceBasedTypes UnitPriceBased
        {
            get
            {
                return _UnitPriceBased;
            }
            set
            {
                _UnitPriceBased = value;
            }
        }
        #endregion
        #region ## Label1Format Field ##

        public YapLabelTypes Label1Format
        {
            get
            {
                return _Label1Format;
            }
            set
            {
                _Label1Format = value;
            }
        }
        #endregion
        #region ## Label2Format Field ##

        public YapLabelTypes Label2Format
        {
            get
            {
                return _Label2Format;
            }
            set
            {
                _Label2Format = value;
            }
        }
        #endregion
        #region ## LabelSubTotalFormat Field ##

        public YapLabelTypes LabelSubTotalFormat
        {
            get
            {
                return _LabelSubTotalFormat;
            }
            set
            {
                _LabelSubTotalFormat = value;
            }
        }
        #endregion
        #region ## LabelGrantTotalFormat Field ##

        public YapLabelTypes LabelGrantTotalFormat
        {
            get
            {
                return _LabelGrantTotalFormat;
            }
            set
            {
                _LabelGrantTotalFormat = value;
            }
        }
        #endregion
        #region ## BarcodeFormat Field ##

        public YapBarcodeFormatTypes BarcodeFormat
        {
            get
            {
                return _BarcodeFormat;
            }
            set
            {
                _BarcodeFormat = value;
            }
        }
        #endregion
        #region ## BarcodeRightSide Field ##

        public YapBarcodeRightSideTypes BarcodeRightSide
        {
            get
            {
                return _BarcodeRightSide;
            }
            set
            {
                _BarcodeRightSide = value;
            }
        }
        #endregion
        #region ## EANData Field ##

        /// <summary>
        /// Reset stores an empty string here directly. The setter also accepts an empty string.
        /// </summary>
        public string EANData
        {
            get
            {
                return _EANData;
            }
            set
            {
                // Null is rejected, and so is any string of 14 or more characters, which leaves at
                // most 13 characters. A 13-character value is stored, while a 14-character value
                // throws.
                if (value != null && value.Length < 14)
                    _EANData = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "EANData");
            }
        }
        #endregion
        #region ## AdditionalBarcodeFormats Field ##

        public List<YapDigiAdditionalBarcodeFormat> AdditionalBarcodeFormats
        {
            get
            {
                return _AdditionalBarcodeFormats;
            }
            set
            {
                _AdditionalBarcodeFormats = value;
            }
        }
        #endregion
        #region ## MainGroupCode Field ##

        /// <summary>
        /// Only negative values are rejected here. Reset's default of 1 goes straight to the field.
        /// </summary>
        public int MainGroupCode
        {
            get
            {
                return _MainGroupCode;
            }
            set
            {
                if (value < 0)
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "MainGroupCode");

                _MainGroupCode = value;
            }
        }
        #endregion
        #region ## SellByDate Field ##

        /// <summary>
        /// The setter allows 0 to 999. Reset stores -1, which only Reset can produce, so a value of
        /// -1 shows the field was never set through this property.
        /// </summary>
        public int SellByDate
        {
            get
            {
                return _SellByDate;
            }
            set
            {
                if (value < 0 || value > 999)
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "SellByDate");

                _SellByDate = value;
            }
        }
        #endregion
        #region ## SellByTime Field ##

        /// <summary>
        /// No check is made here. Reset stores a negative one-hour span, which is distinguishable
        /// from any non-negative time of day.
        /// </summary>
        public TimeSpan SellByTime
        {
            get
            {
                return _SellByTime;
            }
            set
            {
                _SellByTime = value;
            }
        }
        #endregion
        #region ## UsedByDate Field ##

        /// <summary>
        /// This uses the same 0 to 999 rule as SellByDate, and Reset likewise stores -1.
        /// </summary>
        public int UsedByDate
        {
            get
            {
                return _UsedByDate;
            }
            set
            {
                if (value < 0 || value > 999)
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "UsedByDate");

                _UsedByDate = value;
            }
        }
        #endregion
        #region ## PackedDate Field ##

        /// <summary>
        /// This uses the same 0 to 999 rule as SellByDate, and Reset likewise stores -1.
        /// </summary>
        public int PackedDate
        {
            get
            {
                return _PackedDate;
            }
            set
            {
                if (value < 0 || value > 999)
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "PackedDate");

                _PackedDate = value;
            }
        }
        #endregion
        #region ## PackedTime Field ##

        /// <summary>
        /// As with SellByTime, Reset stores a negative one-hour span here and the setter does not
        /// validate.
        /// </summary>
        public TimeSpan PackedTime
        {
            get
            {
                return _PackedTime;
            }
            set
            {
                _PackedTime = value;
            }
        }
        #endregion
        #region ## Cost Field ##

        /// <summary>
        /// Reset does not touch Cost, so after a reset it keeps its previous value, or 0.0 on a new
        /// instance.
        /// </summary>
        public double Cost
        {
            get
            {
                return _Cost;
            }
            set
            {
                // This has the same rule as UnitPrice: values must be greater than -1, and NaN
                // throws because the comparison is false.
                if (!(value > -1d))
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "Cost");

                _Cost = value;
            }
        }
        #endregion
        #region ## Quantity Field ##

        /// <summary>
        /// The allowed range is 0 to 9999 inclusive, so 9999 is accepted and 10000 throws.
        /// </summary>
        public int Quantity
        {
            get
            {
                return _Quantity;
            }
            set
            {
                if (value < 0 || value > 9999)
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "Quantity");

                _Quantity = value;
            }
        }
        #endregion
        #region ## QuantitySymbolType Field ##

        public YapQuantitySymbolTypes QuantitySymbolType
        {
            get
            {
                return _QuantitySymbolType;
            }
            set
            {
                _QuantitySymbolType = value;
            }
        }
        #endregion
        #region ## PLUTare Field ##

        /// <summary>
        /// The allowed range is 0 to 9999 inclusive. Reset sets this to 0.
        /// </summary>
        public int PLUTare
        {
            get
            {
                return _PLUTare;
            }
            set
            {
                if (value < 0 || value > 9999)
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "PLUTare");

                _PLUTare = value;
            }
        }
        #endregion
        #region ## PercentageTare Field ##

        /// <summary>
        /// This shares the 0 to 9999 range of PLUTare. Reset does not touch it, so it keeps its
        /// previous value.
        /// </summary>
        public int PercentageTare
        {
            get
            {
                return _PercentageTare;
            }
            set
            {
                if (value < 0 || value > 9999)
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "PercentageTare");

                _PercentageTare = value;
            }
        }
        #endregion
        #region ## LinkedSpecialMessageNumber Field ##

        /// <summary>
        /// This linked-number property and the ones after it reject only negatives. Reset stores -1
        /// in them, a value their setters would refuse.
        /// </summary>
        public int LinkedSpecialMessageNumber
        {
            get
            {
                return _LinkedSpecialMessageNumber;
            }
            set
            {
                if (value < 0)
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "LinkedSpecialMessageNumber");

                _LinkedSpecialMessageNumber = value;
            }
        }
        #endregion
        #region ## LinkedIngredientNumber Field ##

        public int LinkedIngredientNumber
        {
            get
            {
                return _LinkedIngredientNumber;
            }
            set
            {
                if (value < 0)
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "LinkedIngredientNumber");

                _LinkedIngredientNumber = value;
            }
        }
        #endregion
        #region ## LinkedAdvertisementNumber Field ##

        public int LinkedAdvertisementNumber
        {
            get
            {
                return _LinkedAdvertisementNumber;
            }
            set
            {
                if (value < 0)
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "LinkedAdvertisementNumber");

                _LinkedAdvertisementNumber = value;
            }
        }
        #endregion
        #region ## LinkedStorageTemperatureNumber Field ##

        public int LinkedStorageTemperatureNumber
        {
            get
            {
                return _LinkedStorageTemperatureNumber;
            }
            set
            {
                // The exception names this field as "LinkedStorageTemperature", without the
                // "Number" suffix. Search for that text when matching error reports to this
                // property.
                if (value < 0)
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "LinkedStorageTemperature");

                _LinkedStorageTemperatureNumber = value;
            }
        }
        #endregion
        #region ## ProductionPlaceNumber Field ##

        public int ProductionPlaceNumber
        {
            get
            {
                return _ProductionPlaceNumber;
            }
            set
            {
                if (value < 0)
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "ProductionPlaceNumber");

                _ProductionPlaceNumber = value;
            }
        }
        #endregion
        #region ## Images Field ##

        /// <summary>
        /// Null throws, but any non-null list is stored as the same reference, and its length and
        /// contents are not checked. The caller's list and this record therefore share changes.
        /// </summary>
        public List<int> Images
        {
            get
            {
                return _Images;
            }
            set
            {
                if (value != null)
                    _Images = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "Images");
            }
        }
        #endregion
        #region ## ImageNumberPCScale Field ##

        /// <summary>
        /// Only negatives are rejected. Reset stores 0.
        /// </summary>
        public int ImageNumberPCScale
        {
            get
            {
                return _ImageNumberPCScale;
            }
            set
            {
                if (value < 0)
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "ImageNumberPCScale");

                _ImageNumberPCScale = value;
            }
        }
        #endregion
        #region ## VideoFileNamePCScale Field ##

        /// <summary>
        /// There is no validation, so null is accepted here even though Reset stores an empty
        /// string.
        /// </summary>
        public string VideoFileNamePCScale
        {
            get
            {
                return _VideoFileNamePCScale;
            }
            set
            {
                _VideoFileNamePCScale = value;
            }
        }
        #endregion
        #region ## HTMLFileNamePCScale Field ##

        public string HTMLFileNamePCScale
        {
            get
            {
                return _HTMLFileNamePCScale;
            }
            set
            {
                _HTMLFileNamePCScale = value;
            }
        }
        #endregion
        #region ## LinkedTexts Field ##

        /// <summary>
        /// The setter rejects null, and any non-null list is kept by reference. Reset replaces it
        /// with a new empty list.
        /// </summary>
        public List<int> LinkedTexts
        {
            get
            {
                return _LinkedTexts;
            }
            set
            {
                if (value != null)
                    _LinkedTexts = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "LinkedTexts");
            }
        }
        #endregion
        #region ## LinkedSecondTexts Field ##

        /// <summary>
        /// This follows the same null rule as LinkedTexts.
        /// </summary>
        public List<int> LinkedSecondTexts
        {
            get
            {
                return _LinkedSecondTexts;
            }
            set
            {
                if (value != null)
                    _LinkedSecondTexts = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "LinkedSecondTexts");
            }
        }
        #endregion
        #region ## BeefLabeling Field ##

        public bool BeefLabeling
        {
            get
            {
                return _BeefLabeling;
            }
            set
            {
                _BeefLabeling = value;
            }
        }
        #endregion
        #region ## TraceabilityNumber Field ##

        /// <summary>
        /// Only negatives are rejected. Reset does not touch this field, so it keeps its previous
        /// value.
        /// </summary>
        public int TraceabilityNumber
        {
            get
            {
                return _TraceabilityNumber;
            }
            set
            {
                if (value < 0)
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "TraceabilityNumber");

                _TraceabilityNumber = value;
            }
        }
        #endregion
        #region ## StorageTemperatureFirstLimit Field ##

        /// <summary>
        /// The bounds are exclusive, so only -125 to 125 is accepted. Reset stores -127, which lies
        /// outside that range and therefore only comes from Reset.
        /// </summary>
        public int StorageTemperatureFirstLimit
        {
            get
            {
                return _StorageTemperatureFirstLimit;
            }
            set
            {
                // For example, -126 throws because -126 <= -126, while -125 is stored.
                if (value <= -126 || value >= 126)
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "StorageTemperatureFirstLimit");

                _StorageTemperatureFirstLimit = value;
            }
        }
        #endregion
        #region ## StorageTemperatureSecondLimit Field ##

        /// <summary>
        /// This uses the same exclusive -125 to 125 range. Reset stores 127 here, also outside the
        /// accepted range.
        /// </summary>
        public int StorageTemperatureSecondLimit
        {
            get
            {
                return _StorageTemperatureSecondLimit;
            }
            set
            {
                if (value <= -126 || value >= 126)
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "StorageTemperatureSecondLimit");

                _StorageTemperatureSecondLimit = value;
            }
        }
        #endregion
        #region ## StorageTemperatureTexts Field ##

        /// <summary>
        /// Unlike the other text lists, this setter accepts null. Reset puts an empty list here.
        /// </summary>
        public List<YapDigiDeviceString> StorageTemperatureTexts
        {
            get
            {
                return _StorageTemperatureTexts;
            }
            set
            {
                _StorageTemperatureTexts = value;
            }
        }
        #endregion
        #region ## Discount Field ##

        /// <summary>
        /// Null throws. Reset places a new YapDigiDiscount here, so this is non-null after Reset
        /// unless the field is set some other way.
        /// </summary>
        public YapDigiDiscount Discount
        {
            get
            {
                return _Discount;
            }
            set
            {
                if (value != null)
                    _Discount = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "Discount");
            }
        }
        #endregion
        #region ## CommodityTexts Field ##

        /// <summary>
        /// The setter rejects null and keeps any non-null list by reference. Ingredients and
        /// SpecialMessages below follow the same rule.
        /// </summary>
        public List<YapDigiDeviceString> CommodityTexts
        {
            get
            {
                return _CommodityTexts;
            }
            set
            {
                if (value != null)
                    _CommodityTexts = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "CommodityTexts");
            }
        }
        #endregion
        #region ## Ingredients Field ##

        public List<YapDigiDeviceString> Ingredients
        {
            get
            {
                return _Ingredients;
            }
            set
            {
                if (value != null)
                    _Ingredients = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "Ingredients");
            }
        }
        #endregion
        #region ## SpecialMessages Field ##

        public List<YapDigiDeviceString> SpecialMessages
        {
            get
            {
                return _SpecialMessages;
            }
            set
            {
                if (value != null)
                    _SpecialMessages = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "SpecialMessages");
            }
        }
        #endregion
        #region ## FreeCode Field ##

        public string FreeCode
        {
            get
            {
                return _FreeCode;
            }
            set
            {
                _FreeCode = value;
            }
        }
        #endregion
        #region ## MinWeight Field ##

        /// <summary>
        /// MinWeight and MaxWeight have no range check, and neither is compared against the other.
        /// Reset stores -1 in both.
        /// </summary>
        public int MinWeight
        {
            get
            {
                return _MinWeight;
            }
            set
            {
                _MinWeight = value;
            }
        }
        #endregion
        #region ## MaxWeight Field ##

        public int MaxWeight
        {
            get
            {
                return _MaxWeight;
            }
            set
            {
                _MaxWeight = value;
            }
        }
        #endregion
        #region ## LinkedNutritionNumber Field ##

        /// <summary>
        /// There is no validation here, unlike the other linked numbers. Reset stores -1.
        /// </summary>
        public int LinkedNutritionNumber
        {
            get
            {
                return _LinkedNutritionNumber;
            }
            set
            {
                _LinkedNutritionNumber = value;
            }
        }
        #endregion
        #region ## Nutritions Field ##

        /// <summary>
        /// Null is accepted. Reset replaces the value with a new YapDigiNutritionFile.
        /// </summary>
        public YapDigiNutritionFile Nutritions
        {
            get
            {
                return _Nutritions;
            }
            set
            {
                _Nutritions = value;
            }
        }
        #endregion
        #region ## Labeler Field ##

        public YapDPSLabelerTypes Labeler
        {
            get
            {
                return _Labeler;
            }
            set
            {
                _Labeler = value;
            }
        }
        #endregion
        #region ## ShopCode Field ##

        /// <summary>
        /// There is no validation. Reset stores -1.
        /// </summary>
        public int ShopCode
        {
            get
            {
                return _ShopCode;
            }
            set
            {
                _ShopCode = value;
            }
        }
        #endregion
        #region ## ContainerTableNumber Field ##

        /// <summary>
        /// Only negatives are rejected. Reset stores -1, a value the setter itself would refuse.
        /// </summary>
        public int ContainerTableNumber
        {
            get
            {
                return _ContainerTableNumber;
            }
            set
            {
                if (value < 0)
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "ContainerTableNumber");

                _ContainerTableNumber = value;
            }
        }
        #endregion

        /// <summary>
        /// These two properties are initialized when the object is constructed, whichever
        /// constructor runs. Reset does not replace them, so their contents survive a reset.
        /// </summary>
        public YapDigiAdditionalBarcodeData AdditionalBarcodeData { get; set; } = new YapDigiAdditionalBarcodeData();
        public List<YapDigiPluSubcodeFile> PluSubcodes { get; set; } = new List<YapDigiPluSubcodeFile>();

        /// <summary>
        /// Reset sets this to RtcDate. SellByTimeEnabled and PackedTimeEnabled below are not
        /// touched by Reset.
        /// </summary>
        public YapSellByDateSource SellByDateSource { get; set; }

        public bool SellByTimeEnabled { get; set; }

        public bool PackedTimeEnabled { get; set; }

        /// <summary>
        /// The backing field is nullable, but the setter below never stores null.
        /// </summary>
        private int? taxNumber;
        public int? TaxNumber
        {
            get { return taxNumber; }
            set
            {
                // A lifted comparison with null is false, so assigning null falls through to the
                // throw. For example, null > -1 is false and throws, -1 throws, and 0 is stored.
                if (value > -1)
                {
                    this.taxNumber = value;
                    return;
                }

                throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "TaxNumber");
            }
        }

        public bool UseTraceability { get; set; }

        /// <summary>
        /// ProductionDate and SecondPrice are auto-properties that Reset leaves alone. SecondPrice
        /// has no range check.
        /// </summary>
        public DateTime ProductionDate { get; set; }

        public int? SecondPrice { get; set; }

        /// <summary>
        /// Reset assigns backing fields directly, which bypasses the setter checks. That is how it
        /// can store defaults such as -1, -127 and 127 that the setters reject. Fields not listed
        /// keep their current values. These include Cost, PercentageTare, TraceabilityNumber, the
        /// auto-properties and the two barcode properties.
        /// </summary>
        public override void Reset()
        {
            _Number = 0;
            _Weighted = false;
            _UnitPrice = 0;
            _UnitPriceBased = YapUnitPriceBasedTypes.PriceBasedPerKG;
            _Label1Format = YapLabelTypes.Unknown;
            _Label2Format = YapLabelTypes.Unknown;
            _LabelSubTotalFormat = YapLabelTypes.Unknown;
            _LabelGrantTotalFormat = YapLabelTypes.Unknown;
            _BarcodeFormat = YapBarcodeFormatTypes.Default;
            _BarcodeRightSide = YapBarcodeRightSideTypes.Price;
            // Every list and object field below gets a new instance, so references a caller
            // obtained before the reset no longer track this record.
            _EANData = string.Empty;
            _AdditionalBarcodeFormats = new List<YapDigiAdditionalBarcodeFormat>();
            _MainGroupCode = 1;
            // The date fields use -1 here, just outside the 0 to 999 range their setters allow.
            _SellByDate = -1;
            // A span of minus one hour is negative, while any value of zero or more is an ordinary
            // time.
            _SellByTime = new TimeSpan(-1, 0, 0);
            _UsedByDate = -1;
            _PackedDate = -1;
            _PackedTime = new TimeSpan(-1, 0, 0);
            _Quantity = 0;
            _QuantitySymbolType = YapQuantitySymbolTypes.NoSymbol;
            _PLUTare = 0;
            // These -1 values fall below the 0 minimum that their setters enforce.
            _LinkedSpecialMessageNumber = -1;
            _LinkedIngredientNumber = -1;
            _LinkedAdvertisementNumber = -1;
            _LinkedStorageTemperatureNumber = -1;
            _ProductionPlaceNumber = -1;
            _Images = new List<int>();
            // Images starts with exactly ten zero entries.
            for (int i = 0; i < 10; i++) _Images.Add(0);
            _ImageNumberPCScale = 0;
            _VideoFileNamePCScale = string.Empty;
            _HTMLFileNamePCScale = string.Empty;
            _LinkedTexts = new List<int>();
            _LinkedSecondTexts = new List<int>();
            _BeefLabeling = false;

            // These limits are one step beyond the exclusive bounds of -126 and 126 in their
            // setters, so they cannot be written through the properties.
            _StorageTemperatureFirstLimit = -127;
            _StorageTemperatureSecondLimit = 127;
            _Discount = new YapDigiDiscount();
            _CommodityTexts = new List<YapDigiDeviceString>();
            _Ingredients = new List<YapDigiDeviceString>();
            _SpecialMessages = new List<YapDigiDeviceString>();
            _FreeCode = string.Empty;
            // The -1 defaults for MinWeight, MaxWeight and LinkedNutritionNumber can also be set
            // through the properties, since those setters do not validate.
            _MinWeight = -1;
            _MaxWeight = -1;
            _LinkedNutritionNumber = -1;
            _Nutritions = new YapDigiNutritionFile();
            _StorageTemperatureTexts = new List<YapDigiDeviceString>();
            _Labeler = YapDPSLabelerTypes.MainLabeler;
            // ShopCode's setter accepts -1, but ContainerTableNumber's setter would reject it.
            _ShopCode = -1;
            _ContainerTableNumber = -1;
            this.SellByDateSource = YapSellByDateSource.RtcDate;
            this.UseTraceability = false;
            // Tax number resets to 0, not null, so it always holds a value after Reset.
            this.taxNumber = 0;
        }
    }
}
