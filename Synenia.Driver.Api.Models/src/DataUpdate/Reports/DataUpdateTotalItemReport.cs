/*
 * Total item report request. Unlike the PLU reports, Clear defaults to false.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Reports
{
  using System.Xml.Serialization;

  public class DataUpdateTotalItemReport
  {
    [XmlAttribute]
    public bool Clear { get; set; }
  }
}
