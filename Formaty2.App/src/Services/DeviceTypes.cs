/*
 * Wraps a list of DeviceType entries so XmlSerializer can read and write it.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Formaty2.App.Services
{
    public class DeviceTypes
    {
        /// <summary>
        /// Each entry becomes a DeviceType element; the initializer keeps Items non-null.
        /// </summary>
        [XmlArrayItem("DeviceType")]
        public List<DeviceType> Items { get; set; } = new List<DeviceType>();
    }
}
