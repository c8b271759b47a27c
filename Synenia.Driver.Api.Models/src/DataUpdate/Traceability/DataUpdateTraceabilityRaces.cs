/*
 * Data set holding the list of traceability races.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Traceability
{
    public class DataUpdateTraceabilityRaces : DataUpdateDataSet<DataUpdateTraceabilityRace> { }
}
