/*
 * Traceability dictionary entry tagged as belonging to the kinds data set.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Traceability
{
    public class DataUpdateTraceabilityKind : DataUpdateTraceabilityDictionaryItem
    {
        public override DeviceDataSetType DataSet => DeviceDataSetType.TraceabilityKinds;
    }
}
