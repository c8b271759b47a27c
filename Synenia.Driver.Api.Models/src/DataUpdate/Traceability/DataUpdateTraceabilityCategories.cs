/*
 * Data set holding the list of traceability categories.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Traceability
{
    public class DataUpdateTraceabilityCategories : DataUpdateDataSet<DataUpdateTraceabilityCategory> { }
}
