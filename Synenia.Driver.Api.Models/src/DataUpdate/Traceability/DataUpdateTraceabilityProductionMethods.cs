/*
 * Data set holding the list of traceability production methods.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Traceability
{
    public class DataUpdateTraceabilityProductionMethods : DataUpdateDataSet<DataUpdateTraceabilityProductionMethod> { }
}
