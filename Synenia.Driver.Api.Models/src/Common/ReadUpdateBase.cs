using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Synenia.Driver.Api.Listeners;

namespace Synenia.Driver.Api.Models.Common
{
    /// <summary>
    /// Getting a file
    /// </summary>
    public abstract class ReadUpdateBase
    {
        /// <summary>
        /// File ID
        /// </summary>
        [XmlAttribute]
        public string Id { get; set; }

        /// <summary>
        /// File version 
        /// </summary>
        [XmlAttribute]
        public string Version { get; set; }

        /// <summary>
        /// Device information
        /// </summary>
        public DeviceConfig Device { get; set; }

        /// <summary>
        /// Whitespace handling
        /// </summary>
        /// <remarks>value of a string attribute named xml: space the value of the space attribute is the literal string " preserve " . This value indicates that XML applications should preserve all whitespace in the element</remarks>
        [XmlAttribute("space", Namespace = "http://www.w3.org/XML/1998/namespace")]
        public string Space { get; set; } = "preserve";

        /// <summary>
        /// Not empty
        /// </summary>
        public virtual bool IsNotEmpty
        {
            // Always true in the base, so any request counts as having content unless a derived
            // type overrides this. Space defaults to xml:space="preserve", which tells XML readers
            // to keep whitespace.
            get { return true; }
        }
    }
}
