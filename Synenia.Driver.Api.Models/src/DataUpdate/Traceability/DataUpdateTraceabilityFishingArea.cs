/*
 * Traceability dictionary entry tagged as belonging to the fishing areas data set.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Traceability
{
    public class DataUpdateTraceabilityFishingArea : DataUpdateTraceabilityDictionaryItem
    {
        public override DeviceDataSetType DataSet => DeviceDataSetType.TraceabilityFishingAreas;
    }
}
