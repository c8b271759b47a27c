/*
 * Diagnostics report request. Both flags default to true.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Reports
{
  public class DataUpdateDiagnosticsReport
  {
    public bool Specifications { get; set; } = true;

    public bool Diagnostics { get; set; } = true;
  }
}
