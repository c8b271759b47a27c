using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.Common
{
    /// <summary>
    /// Links
    /// </summary>
    public class LinkedElement
    {
        /// <summary>
        /// Link target number
        /// </summary>
        [XmlAttribute]
        public int Number { get; set; }

        /// <summary>
        /// Storage destination (invalid value: null because there is no data)
        /// </summary>
        public int? Value { get; set; }

        /// <summary>
        /// A null Value writes no element, which is how missing data is expressed; 0 is still
        /// written.
        /// </summary>
        public bool ShouldSerializeValue()
        {
            return Value != null;
        }
    }
}
