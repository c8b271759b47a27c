/*
 * Traceability dictionary entry tagged as belonging to the categories data set.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Traceability
{
    public class DataUpdateTraceabilityCategory : DataUpdateTraceabilityDictionaryItem
    {
        public override DeviceDataSetType DataSet => DeviceDataSetType.TraceabilityCategories;
    }
}
