/*
 * Data set holding the list of traceability types.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Traceability
{
    public class DataUpdateTraceabilityTypes : DataUpdateDataSet<DataUpdateTraceabilityType> { }
}
