/*
 * Data set holding the list of traceability slaughter places.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Traceability
{
    public class DataUpdateTraceabilitySlaughterPlaces : DataUpdateDataSet<DataUpdateTraceabilitySlaughterPlace> { }
}
