/*
 * Data set holding the list of traceability item records.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Traceability
{
    public class DataUpdateTraceabilityItems : DataUpdateDataSet<DataUpdateTraceabilityItem> { }
}
