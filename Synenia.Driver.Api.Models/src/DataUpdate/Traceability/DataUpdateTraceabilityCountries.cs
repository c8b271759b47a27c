/*
 * Data set holding the list of traceability countries.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Traceability
{
    public class DataUpdateTraceabilityCountries : DataUpdateDataSet<DataUpdateTraceabilityCountry> { }
}
