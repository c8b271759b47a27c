/*
 * Production place record keyed by Number, holding its text lines. The Lines list has no
 * predicate, so it is written even when empty.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.ProductionPlaces
{
  using System.Collections.Generic;
  using System.ComponentModel.DataAnnotations;
  using System.Xml.Serialization;
  using Synenia.Driver.Api.Models.Common;
  using Synenia.Driver.Api.Models.DataUpdate;

  public class DataUpdateProductionPlace : DataSetItem
  {
    [XmlIgnore]
    public override string Id => this.Number.ToString();

    public override DeviceDataSetType DataSet => DeviceDataSetType.ProductionPlace;

    /// <summary>
    /// Unlike PLU numbers, 0 is allowed here.
    /// </summary>
    [Range(0, int.MaxValue)]
    public int Number { get; set; }

    public List<TextLine> Lines { get; set; } = new List<TextLine>();
  }
}
