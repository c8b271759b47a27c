/*
 * Data set holding the list of traceability kinds.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Traceability
{
    public class DataUpdateTraceabilityKinds : DataUpdateDataSet<DataUpdateTraceabilityKind> { }
}
