/*
 * Describes one PLU record for a scale data update, as a DataSetItem in the Plus data set keyed by
 * its Number. Nearly every optional property has a ShouldSerialize predicate that the XML
 * serializer consults, so null, empty or default values are left out of the output. Validation
 * attributes (Required, Range, StringLength) describe the accepted values and are checked
 * separately from serialization. Discount fields are emitted together or not at all, controlled by
 * DiscountType. The times travel as text through proxy properties.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Plus
{
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.ComponentModel.DataAnnotations;
  using System.Linq;
  using System.Xml.Serialization;
  using Synenia.Driver.Api.Models.Common;
  using Synenia.Driver.Api.Models.DataUpdate;

  public class DataUpdatePlu : DataSetItem
  {
    /// <summary>
    /// The key is the Number in text form, so Number 42 gives Id "42". XmlIgnore stops the key from
    /// being written a second time next to the Number element.
    /// </summary>
    [XmlIgnore]
    public override string Id => this.Number.ToString();

    public override DeviceDataSetType DataSet => DeviceDataSetType.Plus;

    public List<TextLine> AdditionalInfo { get; set; } = new List<TextLine>();

    /// <summary>
    /// The list is omitted when it is null or has no lines. Ingredients, Name and the four
    /// MultiLanguageName lists use the same rule.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeAdditionalInfo() => this.AdditionalInfo != null && this.AdditionalInfo.Count > 0;

    /// <summary>
    /// Required makes validation reject a null format. The predicate still drops the element when
    /// it is null, so an item that failed validation serializes without it rather than failing.
    /// </summary>
    [Required]
    public DataUpdatePluBarcodeFormat? BarcodeFormat { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeBarcodeFormat() => this.BarcodeFormat.HasValue;

    [Required]
    public DataUpdatePluBarcodeRightSideData? BarcodeRightSideData { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeBarcodeRightSideData() => this.BarcodeRightSideData.HasValue;

    /// <summary>
    /// Required rejects both null and an empty string. StringLength allows at most 14 characters.
    /// </summary>
    [Required]
    [StringLength(14)]
    public string Ean { get; set; }

    public List<TextLine> Ingredients { get; set; } = new List<TextLine>();

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeIngredients() => this.Ingredients != null && this.Ingredients.Count > 0;

    /// <summary>
    /// None of the three linked-element lists has a predicate, so each is written even when it is
    /// empty.
    /// </summary>
    public List<LinkedElement> LinkedImages { get; set; } = new List<LinkedElement>();

    public List<LinkedLabel> LinkedLabels { get; set; } = new List<LinkedLabel>();

    public List<LinkedElement> LinkedTexts { get; set; } = new List<LinkedElement>();

    public int? MainGroup { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeMainGroup() => this.MainGroup.HasValue;

    public List<TextLine> Name { get; set; } = new List<TextLine>();

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeName() => this.Name != null && this.Name.Count > 0;

    /// <summary>
    /// Allowed values run from 1 to 999997. Id is derived from this number.
    /// </summary>
    [Range(1, 999997)]
    public int Number { get; set; }

    /// <summary>
    /// There is no predicate for Quantity, so 0 is written as well. The range allows -1.
    /// </summary>
    [Range(-1, 10000)]
    public int Quantity { get; set; }

    public DataUpdatePluQuantitySymbol QuantitySymbol { get; set; }

    /// <summary>
    /// Omitted while it holds the enum's default (zero) value.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeQuantitySymbol() => this.QuantitySymbol != default(DataUpdatePluQuantitySymbol);

    /// <summary>
    /// A null value passes Range validation. With no Required attribute here, the sell-by date is
    /// optional.
    /// </summary>
    [Range(-1, 1000)]
    public int? SellByDate { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeSellByDate() => this.SellByDate.HasValue;

    public DataUpdatePluSellByDateSource SellByDateSource { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeSellByDateSource() => this.SellByDateSource != default(DataUpdatePluSellByDateSource);

    /// <summary>
    /// Range accepts null, so only Required rejects a missing use-by value. Set values must lie
    /// between -1 and 1000.
    /// </summary>
    [Required]
    [Range(-1, 1000)]
    public int? UseByDate { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeUseByDate() => this.UseByDate.HasValue;

    [Required]
    [Range(-1, 1000)]
    public int? PackedDate { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializePackedDate() => this.PackedDate.HasValue;

    public bool SellByTimeEnabled { get; set; }

    /// <summary>
    /// Written only when true. An absent element reads back as the default, false.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeSellByTimeEnabled() => this.SellByTimeEnabled;

    /// <summary>
    /// Excluded from XML and carried by SellByTimeText instead. In edit mode DisplayFormat shows 8
    /// hours 30 minutes as "08:30".
    /// </summary>
    [Required]
    [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:hh\\:mm}")]
    [XmlIgnore]
    public TimeSpan? SellByTime { get; set; }

    [XmlElement("SellByTime")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public string SellByTimeText
    {
      // TimeSpan.ToString gives "08:30:00" for 8h30. An unset time gives null, and the serializer
      // leaves a null string element out.
      get => this.SellByTime?.ToString();
      // Parse accepts "08:30" as well as "08:30:00". Empty or malformed text makes TimeSpan.Parse
      // throw a FormatException while the XML is being read.
      set => this.SellByTime = value != null ? TimeSpan.Parse(value) : (TimeSpan?)null;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeSellByTime() => this.SellByTime.HasValue;

    /// <summary>
    /// Defaults to true, and the predicate is inverted, so the element appears only when the flag
    /// is false. A missing element keeps true on read.
    /// </summary>
    public bool PackedTimeEnabled { get; set; } = true;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializePackedTimeEnabled() => !this.PackedTimeEnabled;

    [Required]
    [DisplayFormat(ApplyFormatInEditMode = true, DataFormatString = "{0:hh\\:mm}")]
    [XmlIgnore]
    public TimeSpan? PackedTime { get; set; }

    /// <summary>
    /// Same text proxy as SellByTimeText, applied to PackedTime.
    /// </summary>
    [XmlElement("PackedTime")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public string PackedTimeText
    {
      get => this.PackedTime?.ToString();
      set => this.PackedTime = value != null ? TimeSpan.Parse(value) : (TimeSpan?) null;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializePackedTime() => this.PackedTime.HasValue;

    /// <summary>
    /// Both temperature bounds accept -99 to 99 and are omitted when null.
    /// </summary>
    [Range(-99, 99)]
    public int? StorageTemperatureMin { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeStorageTemperatureMin() => this.StorageTemperatureMin.HasValue;

    [Range(-99, 99)]
    public int? StorageTemperatureMax { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeStorageTemperatureMax() => this.StorageTemperatureMax.HasValue;

    [Range(1, 999999)]
    public int? LinkedStorageTemperatureNumber { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeLinkedStorageTemperatureNumber() => this.LinkedStorageTemperatureNumber.HasValue;

    /// <summary>
    /// Tare has no predicate, so it is always emitted. Its range is -1 to 10000.
    /// </summary>
    [Range(-1, 10000)]
    public int Tare { get; set; }

    /// <summary>
    /// The range only excludes negative prices.
    /// </summary>
    [Range(0, int.MaxValue)]
    public int UnitPrice { get; set; }

    /// <summary>
    /// Omitted while it holds the enum's default value.
    /// </summary>
    public DataUpdateUnitPriceBase UnitPriceBase { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeUnitPriceBase() => this.UnitPriceBase != default(DataUpdateUnitPriceBase);

    /// <summary>
    /// Defaults to true. With no predicate, it is written for both true and false.
    /// </summary>
    public bool IsWeighted { get; set; } = true;

    public bool UseTraceability { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeUseTraceability() => this.UseTraceability;

    [Range(1, 999997)]
    public int? LinkedProductionPlaceNumber { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeLinkedProductionPlaceNumber() => this.LinkedProductionPlaceNumber.HasValue;

    /// <summary>
    /// Omitted while it holds the enum's default value.
    /// </summary>
    public DataUpdatePlu3Status Plu3Status { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializePlu3Status() => this.Plu3Status != default(DataUpdatePlu3Status);

    /// <summary>
    /// Multi Language Name 1 codepage ID
    /// </summary>
    /// <value>
    /// Can be null, empty or from 1 to 99
    /// </value>
    /// <remarks>
    /// This parameter indicates the code of the monitor where the scale must display the language entered
    /// in "Multi language name 1" menu.
    /// </remarks>
    public string MultiLanguageName1Codepage { get; set; }

    public List<TextLine> MultiLanguageName1 { get; set; } = new List<TextLine>();

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeMultiLanguageName1() => this.MultiLanguageName1 != null && this.MultiLanguageName1.Count > 0;

    /// <summary>
    /// Multi Language Name 2 codepage ID
    /// </summary>
    /// <value>
    /// Can be null, empty or from 1 to 99
    /// </value>
    /// <remarks>
    /// This parameter indicates the code of the monitor where the scale must display the language entered
    /// in "Multi language name 2" menu.
    /// </remarks>
    public string MultiLanguageName2Codepage { get; set; }

    public List<TextLine> MultiLanguageName2 { get; set; } = new List<TextLine>();

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeMultiLanguageName2() => this.MultiLanguageName2 != null && this.MultiLanguageName2.Count > 0;

    /// <summary>
    /// Multi Language Name 3 codepage ID
    /// </summary>
    /// <value>
    /// Can be null, empty or from 1 to 99
    /// </value>
    /// <remarks>
    /// This parameter indicates the code of the monitor where the scale must display the language entered
    /// in "Multi language name 3" menu.
    /// </remarks>
    public string MultiLanguageName3Codepage { get; set; }

    public List<TextLine> MultiLanguageName3 { get; set; } = new List<TextLine>();

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeMultiLanguageName3() => this.MultiLanguageName3 != null && this.MultiLanguageName3.Count > 0;

    /// <summary>
    /// Multi Language Name 4 codepage ID
    /// </summary>
    /// <value>
    /// Can be null, empty or from 1 to 99
    /// </value>
    /// <remarks>
    /// This parameter indicates the code of the monitor where the scale must display the language entered
    /// in "Multi language name 4" menu.
    /// </remarks>
    public string MultiLanguageName4Codepage { get; set; }

    public List<TextLine> MultiLanguageName4 { get; set; } = new List<TextLine>();

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeMultiLanguageName4() => this.MultiLanguageName4 != null && this.MultiLanguageName4.Count > 0;

    [Range(1, 999997)]
    public int? ContainerNumber { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeContainerNumber() => this.ContainerNumber.HasValue;

    public List<LinkedBarcodeFormat> LinkedBarcodes { get; set; } = new List<LinkedBarcodeFormat>();

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeLinkedBarcodes() => this.LinkedBarcodes != null && this.LinkedBarcodes.Any();

    public int? LinkedShop { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeLinkedShop() => this.LinkedShop.HasValue;

    /// <summary>
    /// This value gates the whole discount block. When it is None, the type, markdown type, dates,
    /// thresholds, amounts and days are all left out.
    /// </summary>
    public DataUpdatePluDiscountType DiscountType { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeDiscountType() => this.ShouldSerializeDiscount();

    /// <summary>
    /// No Discount property pairs with this method, so the serializer never calls it for its own
    /// member. It is the shared predicate for the nine discount predicates. For example, with
    /// DiscountType None, a DiscountStartDate that is set is still not written.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeDiscount() => this.DiscountType != DataUpdatePluDiscountType.None;

    public DataUpdatePluMarkdownType DiscountMarkdownType { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeDiscountMarkdownType() => this.ShouldSerializeDiscount();

    public DateTime? DiscountStartDate { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeDiscountStartDate() => this.ShouldSerializeDiscount();

    public DateTime? DiscountEndDate { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeDiscountEndDate() => this.ShouldSerializeDiscount();

    public double? DiscountForFirstThreshold { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeDiscountForFirstThreshold() => this.ShouldSerializeDiscount();

    public double? DiscountForSecondThreshold { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeDiscountForSecondThreshold() => this.ShouldSerializeDiscount();

    public int? FirstDiscountThreshold { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeFirstDiscountThreshold() => this.ShouldSerializeDiscount();

    public int? SecondDiscountThreshold { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeSecondDiscountThreshold() => this.ShouldSerializeDiscount();

    public DataUpdatePluDiscountDays DiscountDays { get; set; }

    /// <summary>
    /// DiscountDays is written whenever a discount is active, even at its default value.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeDiscountDays() => this.ShouldSerializeDiscount();

    public int? TaxNumber { get; set; }

    /// <summary>
    /// Both null and 0 suppress the element, so 0 cannot be sent. An absent element reads back as
    /// null.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeTaxNumber() => this.TaxNumber != null && this.TaxNumber != 0;

    /// <summary>
    /// Non-nullable and without a predicate, so an unset date is written as DateTime's default
    /// value.
    /// </summary>
    public DateTime ProductionDate { get; set; }

    public int? MinWeight { get; set; }

    /// <summary>
    /// As with TaxNumber, a weight of 0 is treated like null and omitted. The same holds for
    /// MaxWeight.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeMinWeight() => this.MinWeight != null && this.MinWeight != 0;

    public int? MaxWeight { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeMaxWeight() => this.MaxWeight != null && this.MaxWeight != 0;

    #region AdditionalBarcodeData

    /// <summary>
    /// The list is dropped when it is null or empty.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeAdditionalBarcodeData()
        => this.AdditionalBarcodeData != null && this.AdditionalBarcodeData.Any();

    public List<PluAdditionalBarcodeData> AdditionalBarcodeData { get; set; } = new List<PluAdditionalBarcodeData>();

    #endregion

    #region PluSubcodes

    /// <summary>
    /// The list is dropped when it is null or empty.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializePluSubcodes() => this.PluSubcodes != null && this.PluSubcodes.Any();

    public List<DataUpdatePluSubcode> PluSubcodes { get; set; } = new List<DataUpdatePluSubcode>();

    #endregion

    #region SecondPrice

    public int? SecondPrice { get; set; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ShouldSerializeSecondPrice() => this.SecondPrice != null && this.SecondPrice != 0;

    #endregion

  }
}
