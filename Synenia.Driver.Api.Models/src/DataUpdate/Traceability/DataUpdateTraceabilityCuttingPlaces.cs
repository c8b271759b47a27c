/*
 * Data set holding the list of traceability cutting places.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Traceability
{
    public class DataUpdateTraceabilityCuttingPlaces : DataUpdateDataSet<DataUpdateTraceabilityCuttingPlace> { }
}
