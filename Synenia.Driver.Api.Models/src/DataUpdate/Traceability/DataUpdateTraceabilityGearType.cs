/*
 * Traceability dictionary entry tagged as belonging to the gear types data set.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Traceability
{
    public class DataUpdateTraceabilityGearType : DataUpdateTraceabilityDictionaryItem
    {
        public override DeviceDataSetType DataSet => DeviceDataSetType.TraceabilityGearTypes;
    }
}
