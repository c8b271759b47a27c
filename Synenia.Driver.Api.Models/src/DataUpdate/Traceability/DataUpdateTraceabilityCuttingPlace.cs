/*
 * Cutting place dictionary entry that may name a linked country.
 */
using System.ComponentModel;

namespace Synenia.Driver.Api.Models.DataUpdate.Traceability
{
    public class DataUpdateTraceabilityCuttingPlace : DataUpdateTraceabilityDictionaryItem, IHasLinkedCountry
    {
        public override DeviceDataSetType DataSet => DeviceDataSetType.TraceabilityCuttingPlaces;

        public int? LinkedCountry { get; set; }

        /// <summary>
        /// Follows the ShouldSerialize naming rule, so a null LinkedCountry is left out of the
        /// output.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeLinkedCountry() => LinkedCountry.HasValue;
    }
}
