using System.Xml.Serialization;
using Synenia.Driver.Api.Models.Common;
using Synenia.Driver.Api.Models.DataRead.Barcodes;
using Synenia.Driver.Api.Models.DataRead.Clerks;
using Synenia.Driver.Api.Models.DataRead.Configuration.CharSize;
using Synenia.Driver.Api.Models.DataRead.Configuration.MultipleLanguage;
using Synenia.Driver.Api.Models.DataRead.Images;
using Synenia.Driver.Api.Models.DataRead.Keyboards;
using Synenia.Driver.Api.Models.DataRead.Labels;
using Synenia.Driver.Api.Models.DataRead.Playlists;
using Synenia.Driver.Api.Models.DataRead.ProductionPlaces;
using Synenia.Driver.Api.Models.DataRead.Texts;
using Synenia.Driver.Api.Models.DataRead.Traceability;

namespace Synenia.Driver.Api.Models.DataRead
{
    /// <summary>
    /// Response Data
    /// </summary>
    public class DataRead : ReadUpdateBase
    {
        /// <summary>
        /// Bar code setting
        /// </summary>
        public DataReadBarcodes Barcodes { get; set; }


        /// <summary>
        /// Image settings
        /// </summary>
        public DataReadImages Images { get; set; }

        /// <summary>
        /// Key setting
        /// </summary>
        public DataReadKeyboards Keyboards { get; set; }

        /// <summary>
        /// Label Settings
        /// </summary>
        public DataReadLabels Labels { get; set; }

        /// <summary>
        /// Display setting
        /// </summary>
        public DataReadPlaylists Playlists { get; set; }

        /// <summary>
        /// Additional settings
        /// </summary>
        public DataReadPlus Plus { get; set; }

        /// <summary>
        /// Character settings
        /// </summary>
        public DataReadTexts Texts { get; set; }

        /// <summary>
        /// Tracking function settings
        /// </summary>
        public DataReadTraceability Traceability { get; set; }

        /// <summary>
        /// Clerk settings
        /// </summary>
        public DataReadClerks Clerks { get; set; }

        /// <summary>
        /// Processing location settings
        /// </summary>
        public DataReadProductionPlaces ProductionPlaces { get; set; }

        /// <summary>
        /// Character size
        /// </summary>
        public DataReadCharSizes CharSize { get; set; }

        /// <summary>
        /// Multi-language settings
        /// </summary>
        public DataReadMultipleLanguage MultipleLanguages { get; set; }
    }
}
