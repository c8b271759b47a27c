/*
 * Data set holding the list of traceability fishing areas.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Traceability
{
    public class DataUpdateTraceabilityFishingAreas : DataUpdateDataSet<DataUpdateTraceabilityFishingArea> { }
}
