/*
 * Traceability dictionary entry tagged as belonging to the production methods data set.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Traceability
{
    public class DataUpdateTraceabilityProductionMethod : DataUpdateTraceabilityDictionaryItem
    {
        public override DeviceDataSetType DataSet => DeviceDataSetType.TraceabilityProductionMethods;
    }
}
