using System.Collections.Generic;
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Listeners
{
    /// <summary>
    /// Data transmission progress
    /// </summary>
    public class TransmissionProgress
    {
        /// <summary>
        /// Kept as plain text, so no GUID format check happens here.
        /// </summary>
        public string GUID { get; set; }

        /// <summary>
        /// A plain double; no range is enforced here.
        /// </summary>
        public double Progress { get; set; }

        /// <summary>
        /// Controller status
        /// </summary>
        public DeviceStatus DeviceStatus { get; set; }

        public string DriverVersion { get; set; }

        /// <summary>
        /// Dataset list
        /// </summary>
        [XmlElement("Item")]
        public List<TransmissionProgressItem> ItemStatuses { get; set; } = new List<TransmissionProgressItem>();
    }
}
