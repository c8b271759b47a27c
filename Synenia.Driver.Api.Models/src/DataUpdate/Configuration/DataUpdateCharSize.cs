using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataUpdate.Configuration
{
    /// <summary>
    /// Character size
    /// </summary>
    public class DataUpdateCharSize
    {
        /// <summary>
        /// Dpi has no range check, unlike DeviceConfig.Dpi, which must be 1 or more. This type is
        /// not a DataSetItem, so it carries no Id or DataSet of its own.
        /// </summary>
        public int Dpi { get; set; }

        /// <summary>
        /// Print type
        /// </summary>
        public string Type { get; set; }

        /// <summary>
        /// Font type name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Font type code value
        /// </summary>
        public int Code { get; set; }

        /// <summary>
        /// Font size (height/width)
        /// </summary>
        public int FontSize { get; set; }

        /// <summary>
        /// Font type
        /// </summary>
        public string FontType { get; set; }

        /// <summary>
        /// Font style
        /// </summary>
        public string FontStyle { get; set; }

        /// <summary>
        /// Font set type
        /// </summary>
        public string FontCharSet { get; set; }
    }
}
