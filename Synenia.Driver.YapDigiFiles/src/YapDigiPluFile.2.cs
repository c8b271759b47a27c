/*
 * Holds one PLU record whose setters check each value and throw
 * YapDigiFileInvalidFieldValueException with the class name, the current record number and the
 * field name. The parameterless constructor calls Reset. Reset writes the backing fields directly,
 * so it can leave sentinel values such as -1, -127 or 127 that the matching setters would refuse.
 * RecordNumber and PLUNumber share one field and one range check. Once Reset has run, the lists
 * are non-null, most list setters refuse null, and the HasNonEmpty helpers enumerate these lists
 * without testing for null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Synenia.Driver.YapDigiFiles
{
    using Synenia.Driver.YapDigiFiles.CustomDataTypes;
    using Synenia.Driver.YapDigiFiles.Enums;
    using Synenia.Driver.YapDigiFiles.Exceptions;

    /// <summary>
    /// Artikelstammdaten-Datei
    /// </summary>
    [Serializable]
    public class YapDigiPluFile: YapDigiAbstractFile
    {
        /// <summary>
        /// Created by the property initializer, which runs before any constructor body; Reset never
        /// assigns it, so a Reset call keeps the existing object.
        /// </summary>
        public YapDigiAdditionalBarcodeData AdditionalBarcodeData { get; set; } = new YapDigiAdditionalBarcodeData();
        /// <summary>
        /// Starts as an empty list from its initializer; Reset does not replace it, so subcodes
        /// added before a Reset remain.
        /// </summary>
        public List<YapDigiPluSubcodeFile> PluSubcodes { get; set; } = new List<YapDigiPluSubcodeFile>();

        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiPluFile"/> class.
        /// </summary>
        public YapDigiPluFile()
        {
            // Reset runs after the field initializers and gives every field it touches its
            // default, including sentinel values that bypass the setters.
            Reset();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiPluFile"/> class.
        /// </summary>
        /// <param name="recordNumber">Fächernummer</param>
        /// <param name="flagForDeleting">Gibt an ob der Datensatz zum Löschen vorgemerkt ist</param>
        public YapDigiPluFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        /// <summary>
        /// Die PLU Nummer
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber
        {
            get
            {
                return this.pluNumber;
            }
            // Routed through PLUNumber, so any write to RecordNumber passes the same 0 to 999996
            // check; the getter reads the same field, keeping both properties equal.
            protected set
            {
                this.PLUNumber = value;
            }
        }

        /// <summary>
        /// Shared backing store for PLUNumber and RecordNumber; Reset sets it to 0 directly.
        /// </summary>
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
                // Accepts 0 through 999996 inclusive; for example 999996 is stored, while 999997
                // or -1 throws.
                if (value >= 0 && value < 999997)
                {
                    this.pluNumber = value;
                    return;
                }

                // RecordNumber still returns the old PLU number here because the field has not
                // changed yet, so the exception names the previous record, not the rejected value.
                throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "PLUNumber");
            }
        }

        /// <summary>
        /// IsWeighted has no check; Reset sets it to false.
        /// </summary>
        public bool IsWeighted { get; set; }

        private int unitPrice;

        /// <summary>
        /// Der Einzelpreis im Basisformat
        /// </summary>
        public int UnitPrice
        {
            get
            {
                return this.unitPrice;
            }

            set
            {
                // No upper bound is checked; zero is a valid price and only negative values throw.
                if (value >= 0)
                {
                    this.unitPrice = value;
                    return;
                }

                throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "UnitPrice");
            }
        }

        /// <summary>
        /// Reset chooses PriceBasedPerKG as the default.
        /// </summary>
        public YapUnitPriceBasedTypes UnitPriceBased { get; set; }

        /// <summary>
        /// Reset sets all four label formats to NoLabel.
        /// </summary>
        public YapLabelTypes Label1Format { get; set; }
        public YapLabelTypes Label2Format { get; set; }
        public YapLabelTypes LabelSubTotalFormat { get; set; }
        public YapLabelTypes LabelGrandTotalFormat { get; set; }

        /// <summary>
        /// Reset starts with the Default barcode format and Price on the right side.
        /// </summary>
        public YapBarcodeFormatTypes BarcodeFormat { get; set; }

        public YapBarcodeRightSideTypes BarcodeRightSide { get; set; }

        private string eanData;

        /// <summary>
        /// Die EAN Nummer zum generieren des Artikelstammdaten EAN Strichcodes
        /// </summary>
        public string EANData
        {
            get
            {
                return this.eanData;
            }

            set
            {
                // Null throws, while the empty string is accepted; a 13-character code is stored
                // and a 14-character one throws. Reset writes String.Empty straight into the
                // field.
                if (value != null && value.Length <= 13)
                {
                    this.eanData = value;
                    return;
                }

                throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "EANData");
            }
        }

        /// <summary>
        /// Has no null check; Reset assigns a fresh empty list.
        /// </summary>
        public List<YapDigiAdditionalBarcodeFormat> AdditionalBarcodeFormats { get; set; }

        private int mainGroupCode;

        /// <summary>
        /// Die Hauptgruppennummer
        /// </summary>
        public int MainGroupCode
        {
            get
            {
                return this.mainGroupCode;
            }

            set
            {
                // Zero passes the check, yet Reset starts the group at 1 by writing the field
                // directly.
                if (value >= 0)
                {
                    this.mainGroupCode = value;
                    return;
                }

                throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "MainGroupCode");
            }
        }

        private int sellByDate;

        /// <summary>
        /// Artikel verpacken nach (Nach Artikelstammdaten-haltbar bis: Allgemeine Daten)
        /// Max value is 999 in YSG2.
        /// </summary>
        public int SellByDate
        {
            get
            {
                return sellByDate;
            }

            set
            {
                // Accepts 0 to 999, at most three digits; Reset stores -1 in the field, so a
                // freshly reset record reads -1 even though assigning -1 here would throw.
                if (value >= 0 && value < 1000)
                {
                    sellByDate = value;
                    return;
                }

                throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "SellByDate");
            }
        }

        /// <summary>
        /// Reset picks RtcDate as the source.
        /// </summary>
        public YapSellByDateSource SellByDateSource { get; set; }

        public bool SellByTimeEnabled { get; set; }
        
        private TimeSpan? sellByTime;
        public TimeSpan? SellByTime
        {
            get { return this.sellByTime; }
            set 
            {
                // Null clears the time without any check; a non-null value only has to be zero or
                // positive, so spans of a day or more are accepted as well.
                if (value.HasValue)
                {
                    if (value.Value.TotalSeconds < 0) 
                        throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "SellByTime");
                }
                sellByTime = value;
            }
        }

        private int usedByDate;

        /// <summary>
        /// Artikel mindestens haltbar bis nach X Tagen. Max value is 999 in YSG2.
        /// </summary>
        public int UsedByDate
        {
            get
            {
                return this.usedByDate;
            }

            set
            {
                // Same 0 to 999 window as SellByDate, with -1 as the value Reset leaves behind.
                if (value >= 0 && value < 1000)
                {
                    this.usedByDate = value;
                    return;
                }

                throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "UsedByDate");
            }
        }

        private int packedDate;

        /// <summary>
        /// Artikel gepackt am X-ten Tag. Max value is 999 in YSG2.
        /// </summary>
        public int PackedDate
        {
            get
            {
                return this.packedDate;
            }

            set
            {
                // Same 0 to 999 window; Reset also stores -1 here.
                if (value >= 0 && value < 1000)
                {
                    this.packedDate = value;
                    return;
                }

                throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "PackedDate");
            }
        }

        public bool PackedTimeEnabled { get; set; }

        /// <summary>
        /// Unlike SellByTime, this has no setter check, so negative spans are stored as given.
        /// </summary>
        public TimeSpan? PackedTime { get; set; }

        private double cost;

        /// <summary>
        /// Der Einkaufspreis für den Gewinn
        /// </summary>
        public double Cost
        {
            get
            {
                return this.cost;
            }

            set
            {
                // Any value above -1 is stored, so -0.5 passes while -1 throws; NaN compares false
                // and throws too. Reset does not assign this field.
                if (value > -1)
                {
                    this.cost = value;
                    return;
                }

                throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "Cost");
            }
        }

        private int quantity;

        /// <summary>
        /// Stueckzahl
        /// </summary>
        public int Quantity
        {
            get
            {
                return this.quantity;
            }

            set
            {
                // At most four digits: 0 to 9999.
                if (value >= 0 && value < 10000)
                {
                    this.quantity = value;
                    return;
                }

                throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "Quantity");
            }
        }

        /// <summary>
        /// Stueckzahlsymbol
        /// </summary>
        public YapQuantitySymbolTypes QuantitySymbolType { get; set; }

        private int pluTare;
        /// <summary>
        /// PLU Tara für X-te Gewichtseinheit
        /// </summary>
        public int PLUTare
        {
            get
            {
                return this.pluTare;
            }
            set
            {
                // Same 0 to 9999 range as Quantity; Reset sets the tare to 0.
                if (value >= 0 && value < 10000)
                {
                    this.pluTare = value;
                    return;
                }

                throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "PLUTare");
            }
        }

        private int percentageTare;
        /// <summary>
        /// Gewichtstara in Prozent
        /// </summary>
        public int PercentageTare
        {
            get
            {
                return this.percentageTare;
            }
            set
            {
                // Also limited to 0 to 9999; Reset does not assign this field, so it keeps its
                // value across a Reset.
                if (value >= 0 && value < 10000)
                {
                    this.percentageTare = value;
                    return;
                }

                throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "PercentageTare");
            }
        }

        private int linkedSpecialMessageNumber;
        /// <summary>
        /// Zugewiesene Ergänzungstext Nummer
        /// </summary>
        public int LinkedSpecialMessageNumber
        {
            get
            {
                return this.linkedSpecialMessageNumber;
            }
            set
            {
                // The link numbers in this group accept any value from 0 upward; Reset writes -1
                // to the field instead, which the setter would reject.
                if (value >= 0)
                {
                    this.linkedSpecialMessageNumber = value;
                    return;
                }

                throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "LinkedSpecialMessageNumber");
            }
        }

        private int linkedIngredientNumber;
        /// <summary>
        /// Zuweisbare Zutaten Nummer
        /// </summary>
        public int LinkedIngredientNumber
        {
            get
            {
                return this.linkedIngredientNumber;
            }
            set
            {
                // Any nonnegative ingredient number is accepted, with no upper bound; Reset stores
                // -1.
                if (value >= 0)
                {
                    this.linkedIngredientNumber = value;
                    return;
                }

                throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "LinkedIngredientNumber");
            }
        }

        private int linkedAdvertisementNumber;
        /// <summary>
        /// Zugewisene Werbetext Nummer
        /// </summary>
        public int LinkedAdvertisementNumber
        {
            get
            {
                return this.linkedAdvertisementNumber;
            }
            set
            {
                if (value >= 0)
                {
                    this.linkedAdvertisementNumber = value;
                    return;
                }

                throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "LinkedAdvertisementNumber");
            }
        }

        private int linkedStorageTemperatureNumber;
        /// <summary>
        /// Zugewiesene Lagertemperatur Nummer
        /// </summary>
        public int LinkedStorageTemperatureNumber
        {
            get
            {
                return this.linkedStorageTemperatureNumber;
            }
            set
            {
                if (value >= 0)
                {
                    this.linkedStorageTemperatureNumber = value;
                    return;
                }

                // The field name passed to the exception is LinkedStorageTemperature, without the
                // Number suffix.
                throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "LinkedStorageTemperature");
            }
        }

        private int productionPlaceNumber;
        /// <summary>
        /// Zuweisbare Standort Nummer
        /// </summary>
        public int ProductionPlaceNumber
        {
            get
            {
                return this.productionPlaceNumber;
            }
            set
            {
                if (value >= 0)
                {
                    this.productionPlaceNumber = value;
                    return;
                }

                throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "ProductionPlaceNumber");
            }
        }

        /// <summary>
        /// Reset fills this with ten zero entries, so a reset record has a list of length ten; the
        /// setter accepts lists of any length but refuses null.
        /// </summary>
        private List<int> images;
        public List<int> Images
        {
            get
            {
                return this.images;
            }
            set
            {
                if (value != null)
                {
                    this.images = value;
                    return;
                }

                throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "Images");
            }
        }

        private int imageNumberPCScale;
        public int ImageNumberPCScale
        {
            get
            {
                return imageNumberPCScale;
            }
            set
            {
                // Zero and up are accepted; Reset sets 0.
                if (value >= 0)
                {
                    this.imageNumberPCScale = value;
                    return;
                }

                throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "ImageNumberPCScale");
            }
        }

        /// <summary>
        /// Neither file-name property is checked, so null can be stored; Reset sets both to
        /// String.Empty.
        /// </summary>
        public string VideoFileNamePCScale { get; set; }
        
        public string HtmlFileNamePCScale { get; set; }

        /// <summary>
        /// Reset starts this as an empty list; like the other checked list setters, it throws on
        /// null rather than storing it.
        /// </summary>
        private List<int> linkedTexts;
        public List<int> LinkedTexts
        {
            get
            {
                return this.linkedTexts;
            }

            set
            {
                if (value != null)
                {
                    this.linkedTexts = value;
                    return;
                }

                throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "LinkedTexts");
            }
        }

        private List<int> linkedSecondTexts;
        /// <summary>
        /// Zweite Wahl - Herkunftsland
        /// </summary>
        public List<int> LinkedSecondTexts
        {
            get
            {
                return linkedSecondTexts;
            }
            set
            {
                if (value != null)
                {
                    // Unlike Images, this list has no preset entries after Reset, while
                    // YapDigiPluSubcodeFile starts its own copy with a single 0.
                    this.linkedSecondTexts = value;
                    return;
                }

                throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "LinkedSecondTexts");
            }
        }

        public bool BeefLabeling { get; set; }

        private int traceabilityNumber;
        public int TraceabilityNumber
        {
            get { return traceabilityNumber; }
            set
            {
                // Zero and up are accepted; Reset does not assign this field.
                if (value >= 0)
                {
                    this.traceabilityNumber = value;
                    return;
                }

                throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "TraceabilityNumber");
            }
        }

        private int storageTemperatureFirstLimit;
        public int StorageTemperatureFirstLimit
        {
            get { return storageTemperatureFirstLimit; }
            set
            {
                // Accepts -125 through 125 inclusive; Reset writes -127 to the field, outside what
                // the setter accepts.
                if (value > -126 && value < 126)
                {
                    this.storageTemperatureFirstLimit = value;
                    return;
                }

                throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "StorageTemperatureFirstLimit");
            }
        }
        
        private int storageTemperatureSecondLimit;
        public int StorageTemperatureSecondLimit
        {
            get
            {
                return storageTemperatureSecondLimit;
            }
            set
            {
                // Same -125 to 125 window; Reset stores 127 here, which is likewise outside it.
                if (value > -126 && value < 126)
                {
                    this.storageTemperatureSecondLimit = value;
                    return;
                }

                throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "StorageTemperatureSecondLimit");
            }
        }
        /// <summary>
        /// Has no null check; Reset assigns an empty list.
        /// </summary>
        public List<YapDigiDeviceString> StorageTemperatureTexts { get; set; }

        private YapDigiDiscount discount;
        public YapDigiDiscount Discount
        {
            get
            {
                return this.discount;
            }
            set
            {
                // Null throws; Reset creates a fresh YapDigiDiscount for the field.
                if (value != null)
                {
                    this.discount = value;
                    return;
                }

                throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "Discount");
            }
        }

        private List<YapDigiDeviceString> commodityTexts;
        public List<YapDigiDeviceString> CommodityTexts
        {
            get
            {
                return this.commodityTexts;
            }
            set
            {
                if (value != null)
                {
                    this.commodityTexts = value;
                    return;
                }

                throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "CommodityTexts");
            }
        }

        public bool HasNonEmptyIngredients
        {
            get
            {
                // Projects each entry to its Text and returns true at the first one that is not
                // null, empty or whitespace; an empty list gives false, and an entry whose Text is
                // only spaces does not count.
                return Ingredients.Select(m => m.Text).Any(m => !String.IsNullOrWhiteSpace(m));
            }
        }

        private List<YapDigiDeviceString> ingredients;
        public List<YapDigiDeviceString> Ingredients
        {
            get
            {
                return this.ingredients;
            }

            set
            {
                if (value != null)
                {
                    this.ingredients = value;
                    return;
                }

                throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "Ingredients");
            }
        }
        
        public bool HasNonEmptySpecialMessage
        {
            get
            {
                // Same test as HasNonEmptyIngredients, applied to SpecialMessages: entries whose
                // texts are null or a single space give false, and any entry with visible text
                // gives true.
                return SpecialMessages.Select(m => m.Text).Any(m => !string.IsNullOrWhiteSpace(m));
            }
        }

        private List<YapDigiDeviceString> specialMessages;
        public List<YapDigiDeviceString> SpecialMessages
        {
            get
            {
                return this.specialMessages;
            }

            set
            {
                if (value != null)
                {
                    this.specialMessages = value;
                    return;
                }

                throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "SpecialMessages");
            }
        }

        public string FreeCode { get; set; }

        /// <summary>
        /// These plain properties have no checks; Reset sets MinWeight, MaxWeight,
        /// LinkedNutritionNumber and ShopCode to -1 and creates a new YapDigiNutritionFile.
        /// </summary>
        public int MinWeight { get; set; }

        public int MaxWeight { get; set; }

        public int LinkedNutritionNumber { get; set; }

        public YapDigiNutritionFile Nutritions { get; set; }

        public YapDPSLabelerTypes Labeler { get; set; }

        public int ShopCode { get; set; }

        /// <summary>
        /// Reset does not assign either MultiBarcode property.
        /// </summary>
        public YapDigiMultiBarcode MultiBarcode1 { get; set; }

        public YapDigiMultiBarcode MultiBarcode2 { get; set; }

        private int containerTableNumber;
        public int ContainerTableNumber
        {
            get { return containerTableNumber; }
            set 
            {
                // Zero and up are accepted; Reset stores -1 directly.
                if (value >= 0)
                {
                    this.containerTableNumber = value;
                    return;
                }

                throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "ContainerTableNumber");
            }
        }

        private int? taxNumber;
        public int? TaxNumber
        {
            get { return taxNumber; }
            set
            {
                // For a nullable int, null > -1 evaluates to false, so assigning null throws just
                // like a negative number; only 0 and above are stored, and Reset sets 0.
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
        /// Reset does not assign ProductionDate or SecondPrice.
        /// </summary>
        public DateTime ProductionDate { get; set; }

        public int? SecondPrice { get; set; }

        /// <summary>
        /// Writes the backing fields instead of calling the setters, which skips validation and
        /// lets sentinel values such as -1, -127 and 127 be stored. Enums get their named defaults.
        /// Every list it touches is replaced with a new one, so lists handed out earlier are no
        /// longer shared with this record.
        /// </summary>
        public override void Reset()
        {
            this.pluNumber = 0;
            this.IsWeighted = false;
            this.unitPrice = 0;
            this.UnitPriceBased = YapUnitPriceBasedTypes.PriceBasedPerKG;
            this.Label1Format = YapLabelTypes.NoLabel;
            this.Label2Format = YapLabelTypes.NoLabel;
            this.LabelSubTotalFormat = YapLabelTypes.NoLabel;
            this.LabelGrandTotalFormat = YapLabelTypes.NoLabel;
            this.BarcodeFormat = YapBarcodeFormatTypes.Default;
            this.BarcodeRightSide = YapBarcodeRightSideTypes.Price;
            this.eanData = String.Empty;
            this.AdditionalBarcodeFormats = new List<YapDigiAdditionalBarcodeFormat>();
            this.mainGroupCode = 1;
            // The three day counts start at -1, below the 0 to 999 range their setters allow.
            this.sellByDate = -1;
            this.sellByTime = null;
            this.SellByDateSource = YapSellByDateSource.RtcDate;
            this.usedByDate = -1;
            this.packedDate = -1;
            this.PackedTime = null;
            this.quantity = 0;
            this.QuantitySymbolType = YapQuantitySymbolTypes.NoSymbol;
            this.pluTare = 0;
            this.linkedIngredientNumber = -1;
            this.linkedSpecialMessageNumber = -1;
            this.productionPlaceNumber = -1;
            this.linkedAdvertisementNumber = -1;
            this.linkedStorageTemperatureNumber = -1;
            this.images = new List<int>();
            // Ten zero slots, so positions 0 through 9 exist without any Add by the caller.
            for (int tmpIndex = 0; tmpIndex < 10; tmpIndex++)
            {
                this.images.Add(0);
            }

            this.imageNumberPCScale = 0;
            this.VideoFileNamePCScale = String.Empty;
            this.HtmlFileNamePCScale = String.Empty;
            this.linkedTexts = new List<int>();
            this.linkedSecondTexts = new List<int>();
            this.BeefLabeling = false;
            this.storageTemperatureFirstLimit = -127;
            this.storageTemperatureSecondLimit = 127;
            this.discount = new YapDigiDiscount();
            this.commodityTexts = new List<YapDigiDeviceString>();
            this.ingredients = new List<YapDigiDeviceString>();
            this.specialMessages = new List<YapDigiDeviceString>();
            this.FreeCode = String.Empty;
            this.MinWeight = -1;
            this.MaxWeight = -1;
            this.LinkedNutritionNumber = -1;
            this.Nutritions = new YapDigiNutritionFile();
            this.StorageTemperatureTexts = new List<YapDigiDeviceString>();
            this.Labeler = YapDPSLabelerTypes.MainLabeler;
            this.ShopCode = -1;
            this.containerTableNumber = -1;
            this.UseTraceability = false;
            // Set to 0 rather than null, which matches what the TaxNumber setter would accept.
            this.taxNumber = 0;
        }
    }
}
