/*
 * Holds one subcode record for a PLU as plain auto-properties with no range or null checks, unlike
 * YapDigiPluFile, whose matching fields throw on bad values. The list and barcode-data properties
 * are created by initializers, which run before either constructor. Neither constructor body
 * assigns the scalar properties, so they start at their type defaults. RecordNumber reads and
 * writes PluNumber, so the subcode number is not part of the key seen through RecordNumber.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Synenia.Driver.YapDigiFiles
{
    using Synenia.Driver.YapDigiFiles.CustomDataTypes;
    using Synenia.Driver.YapDigiFiles.Enums;

    [Serializable]
    public class YapDigiPluSubcodeFile: YapDigiAbstractFile
    {
        public List<YapDigiDeviceString> CommodityTexts { get; set; } = new List<YapDigiDeviceString>();

        public List<int> Images { get; set; } = new List<int>();

        public List<int> LinkedTexts { get; set; } = new List<int>();

        public YapDigiAdditionalBarcodeData AdditionalBarcodeData { get; set; } = new YapDigiAdditionalBarcodeData();

        public List<YapDigiAdditionalBarcodeFormat> AdditionalBarcodeFormats { get; set; } = new List<YapDigiAdditionalBarcodeFormat>();
        
        /// <summary>
        /// Starts with a single entry of 0, while every other list here starts empty.
        /// </summary>
        public List<int> LinkedSecondTexts { get; set; } = new List<int>() { 0 };

        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiPluSubcodeFile"/> class.
        /// </summary>
        public YapDigiPluSubcodeFile()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiPluSubcodeFile"/> class.
        /// </summary>
        /// <param name="recordNumber">Fächernummer</param>
        /// <param name="flagForDeleting">Gibt an ob der Datensatz zum Löschen vorgemerkt ist</param>
        public YapDigiPluSubcodeFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        /// <summary>
        /// Die PLU Nummer
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber
        {
            // XmlIgnore keeps XmlSerializer from writing the PLU number twice, once here and once
            // as PluNumber.
            get
            {
                return this.PluNumber;
            }
            protected set
            {
                this.PluNumber = value;
            }
        }

        public int PluNumber { get; set; }

        public int SubcodeNumber { get; set; }

        /// <summary>
        /// Price is a decimal here, whereas YapDigiPluFile keeps UnitPrice as an int, so copying a
        /// price from here to there needs an explicit conversion.
        /// </summary>
        public decimal Price { get; set; }

        public YapBarcodeFormatTypes BarcodeFormat { get; set; }

        public YapBarcodeRightSideTypes BarcodeRightSide { get; set; }

        /// <summary>
        /// Has no length or null check, unlike EANData in YapDigiPluFile, which rejects null and
        /// more than 13 characters.
        /// </summary>
        public string EanData { get; set; }

        public int MainGroupCode { get; set; }

        public bool IsWeighted { get; set; }

        public YapQuantitySymbolTypes QuantitySymbolType { get; set; }

        public int Quantity { get; set; }

        public int PluTare { get; set; }

        /// <summary>
        /// The day counts accept any int here, including -1 and values above 999 that
        /// YapDigiPluFile refuses.
        /// </summary>
        public int PackedDate { get; set; }

        public int SellByDate { get; set; }

        public int UsedByDate { get; set; }

        public bool PackedTimeEnabled { get; set; }

        public TimeSpan? PackedTime { get; set; }

        public YapDPSLabelerTypes Labeler { get; set; }

        public int LinkedAdvertisementNumber { get; set; }

        public int ProductionPlaceNumber { get; set; }

        public YapLabelTypes Label1Format { get; set; }

        public YapLabelTypes Label2Format { get; set; }

        public int LinkedIngredientNumber { get; set; }

        public int MaxWeight { get; set; }

        public int MinWeight { get; set; }

        public double Cost { get; set; }

        public int LinkedSpecialMessageNumber { get; set; }

        public int TraceabilityNumber { get; set; }

        public bool BeefLabeling { get; set; }

        public bool SellByTimeEnabled { get; set; }

        public TimeSpan? SellByTime { get; set; }

        public int ShopCode { get; set; }

        public int LinkedStorageTemperatureNumber { get; set; }

        public YapLabelTypes LabelSubTotalFormat { get; set; }

        public YapLabelTypes LabelGrandTotalFormat { get; set; }
    }
}
