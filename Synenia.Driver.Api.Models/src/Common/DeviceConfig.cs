using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Synenia.Driver.Api.Listeners;

namespace Synenia.Driver.Api.Models.Common
{
    /// <summary>
    /// Controller (SERVER) information
    /// </summary>
    public class DeviceConfig
    {
        /// <summary>
        /// ID of this device
        /// </summary>
        [XmlAttribute]
        public string Id { get; set; }

        /// <summary>
        /// IP address of controller
        /// </summary>
        [XmlElement("IpAddress")]
        public List<string> IpAddress { get; set; }

        /// <summary>
        /// Connection type
        /// </summary>
        public string ConnectionType { get; set; }

        /// <summary>
        /// XmlSerializer calls ShouldSerialize{Property} to decide whether to write an element, and
        /// EditorBrowsable hides these methods from IntelliSense. Null, empty or whitespace-only
        /// connection types are left out.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeConnectionType() { return !String.IsNullOrEmpty(this.ConnectionType) && this.ConnectionType.Trim() != ""; }

        /// <summary>
        /// Controller port number (0 or more)
        /// </summary>
        public int? TcpPort { get; set; }

        /// <summary>
        /// Null and -1 both mean unset and omit the element; 0 is still written.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeTcpPort() { return TcpPort != null && TcpPort != -1; }

        /// <summary>
        /// Current controller FTP port number
        /// </summary>
        public int? FtpPort { get; set; }

        /// <summary>
        /// Same rule as TcpPort: null or -1 omits the FTP port.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeFtpPort() { return FtpPort != null && FtpPort != -1; }

        /// <summary>
        /// FTP Active Mode Minimum Port
        /// </summary>
        public int? FtpActiveModeMinPort { get; set; }

        /// <summary>
        /// Null or -1 omits the minimum active-mode port.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeFtpActiveModeMinPort() { return FtpActiveModeMinPort != null && FtpActiveModeMinPort != -1; }

        /// <summary>
        /// FTP Active Mode Max Port
        /// </summary>
        public int? FtpActiveModeMaxPort { get; set; }

        /// <summary>
        /// Null or -1 omits the maximum active-mode port.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeFtpActiveModeMaxPort() { return FtpActiveModeMaxPort != null && FtpActiveModeMaxPort != -1; }

        /// <summary>
        /// Current controller machine identification value
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Controller firmware version
        /// </summary>
        public string Firmware { get; set; }

        /// <summary>
        /// Only null or empty omits Firmware. A whitespace-only value is still written, unlike
        /// ConnectionType.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeFirmware() { return !String.IsNullOrEmpty(this.Firmware); }

        /// <summary>
        /// An empty list writes nothing rather than an empty element.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeConfiguration() { return this.Configuration != null && this.Configuration.Count > 0; }


        /// <summary>
        /// Connection timeout (in seconds, greater than 0)
        /// </summary>
        [Range(0, Int32.MaxValue)]
        public int? ConnectionTimeout { get; set; }

        /// <summary>
        /// Only null omits the timeout; 0 passes the Range check and is written.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeConnectionTimeout() { return this.ConnectionTimeout != null; }


        /// <summary>
        /// Read timeout (in seconds, greater than 0)
        /// </summary>
        [Range(0, Int32.MaxValue)]
        public int? ReadTimeout { get; set; }

        /// <summary>
        /// Same rule as ConnectionTimeout: only null omits it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeReadTimeout() { return this.ReadTimeout != null; }


        /// <summary>
        /// Write timeout (in seconds, greater than 0)
        /// </summary>
        [Range(0, Int32.MaxValue)]
        public int? WriteTimeout { get; set; }

        /// <summary>
        /// Only null omits the write timeout.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeWriteTimeout() { return this.WriteTimeout != null; }

        /// <summary>
        /// DPI setting
        /// </summary>
        [Range(1, Int32.MaxValue)]
        public int? Dpi { get; set; }

        /// <summary>
        /// Only null omits Dpi; when set, it must be at least 1.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeDpi() { return this.Dpi != null; }


        /// <summary>
        /// Save communication log
        /// </summary>
        public bool SaveCommunicationData { get; set; }

        /// <summary>
        /// false is the default and is left out, so only true appears in the XML.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeSaveCommunicationData() { return this.SaveCommunicationData; }

        /// <summary>
        /// Array of specific settings (combination of key and value)
        /// </summary>
        public List<Property> Configuration { get; set; } = new List<Property>();
    }
}
