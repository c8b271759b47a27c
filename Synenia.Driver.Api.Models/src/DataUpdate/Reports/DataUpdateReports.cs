/*
 * Collects the optional report requests of a data update, one property per report type. A report
 * counts as requested when its property is non-null. IsNotEmpty summarises whether anything was
 * requested.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Reports
{
  public class DataUpdateReports
  {
    public DataUpdateDiagnosticsReport Diagnostics { get; set; }

    public DataUpdateClerkTotalReport ClerkTotal { get; set; }

    public DataUpdateMultimediaReport Multimedia { get; set; }

    public DataUpdateRealTimeReceiptBufferReport RealTimeReceiptBuffer { get; set; }

    public DataUpdatePluTotalReport PluTotal { get; set; }

    public DataUpdatePluTransactionReport PluTransaction { get; set; }

    public DataUpdateTotalReport TotalReport { get; set; }

    public DataUpdateTotalItemReport TotalItemReport { get; set; }

    public DataUpdateTotalPackReport TotalPackReport { get; set; }

    /// <summary>
    /// True as soon as any one of the nine reports is set. It is false only when all are null.
    /// Being get-only, it is not written by the XML serializer.
    /// </summary>
    public bool IsNotEmpty => this.Diagnostics != null
                          || this.ClerkTotal != null
                          || this.Multimedia != null
                          || this.RealTimeReceiptBuffer != null
                          || this.PluTotal != null
                          || this.PluTransaction != null
                          || this.TotalReport != null
                          || this.TotalItemReport != null
                          || this.TotalPackReport != null;
  }
}
