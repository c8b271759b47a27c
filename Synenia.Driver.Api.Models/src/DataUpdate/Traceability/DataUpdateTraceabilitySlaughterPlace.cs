/*
 * Slaughter place dictionary entry that may name a linked country, shaped like the cutting place
 * entry.
 */
using System.ComponentModel;

namespace Synenia.Driver.Api.Models.DataUpdate.Traceability
{
    public class DataUpdateTraceabilitySlaughterPlace : DataUpdateTraceabilityDictionaryItem, IHasLinkedCountry
    {
        public override DeviceDataSetType DataSet => DeviceDataSetType.TraceabilitySlaughterPlaces;

        public int? LinkedCountry { get; set; }

        /// <summary>
        /// A null LinkedCountry is left out when serializing.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeLinkedCountry() => LinkedCountry.HasValue;
    }
}
