/*
 * Data set holding the list of traceability gear types.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Traceability
{
    public class DataUpdateTraceabilityGearTypes : DataUpdateDataSet<DataUpdateTraceabilityGearType> { }
}
