/*
 * PLU total report request. Its Clear attribute defaults to true.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Reports
{
  using System.Xml.Serialization;

  public class DataUpdatePluTotalReport
  {
    [XmlAttribute]
    public bool Clear { get; set; } = true;
  }
}
