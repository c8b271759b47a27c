/*
 * Scroll sequence record for the ScrollSequences data set. It is keyed by a Number from 1 to 99,
 * which also gives its Id, and holds an ordered list of scroll texts.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.ScrollSequences
{
  using System.Collections.Generic;
  using System.ComponentModel.DataAnnotations;
  using System.Xml.Serialization;
  using Synenia.Driver.Api.Models.DataUpdate;

  public class DataUpdateScrollSequence : DataSetItem
  {
    [XmlIgnore]
    public override string Id => this.Number.ToString();

    public override DeviceDataSetType DataSet => DeviceDataSetType.ScrollSequences;

    [Range(1, 99)]
    public int Number { get; set; }

    public List<DataUpdateScrollText> ScrollTexts { get; set; } = new List<DataUpdateScrollText>();
  }
}
