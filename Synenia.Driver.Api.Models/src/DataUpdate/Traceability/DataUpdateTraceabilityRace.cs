/*
 * Traceability dictionary entry tagged as belonging to the races data set.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Traceability
{
    public class DataUpdateTraceabilityRace : DataUpdateTraceabilityDictionaryItem
    {
        public override DeviceDataSetType DataSet => DeviceDataSetType.TraceabilityRaces;
    }
}
