/*
 * Data set holding the list of traceability species entries.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Traceability
{
    public class DataUpdateTraceabilitySpecies : DataUpdateDataSet<DataUpdateTraceabilitySpeciesItem>
    {
    }
}
