/*
 * Shared shape of traceability dictionary entries: a number, used as Id, and a single-line name.
 */
using Synenia.Driver.Api.Models.Common;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataUpdate.Traceability
{
    public abstract class DataUpdateTraceabilityDictionaryItem : DataSetItem
    {
        [XmlIgnore]
        public override string Id => Number.ToString();

        /// <summary>
        /// Any non-negative Number passes validation, zero included.
        /// </summary>
        [Range(0, int.MaxValue)]
        public int Number { get; set; }

        public TextLine Name { get; set; }
    }
}
