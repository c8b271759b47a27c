using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataUpdate.Configuration
{
    /// <summary>
    /// Setting Data
    /// </summary>
    public class DataUpdateConfiguration
    {
        /// <summary>
        /// Not empty
        /// </summary>
        public bool IsNotEmpty
        {
            // A null part counts as empty. Reboot or ClearMemory alone is enough to make this
            // true. CharSizes is not checked, so a configuration holding only character sizes
            // reports false.
            get { return (this.Reboot?.IsNotEmpty ?? false) || (this.ClearMemory?.IsNotEmpty ?? false) || (this.MultipleLanguage?.IsNotEmpty ?? false); }
        }

        /// <summary>
        /// Controller restart
        /// </summary>
        public DataUpdateReboot Reboot { get; set; }

        /// <summary>
        /// Clears the SM controller settings file.
        /// </summary>
        public DataUpdateClearMemory ClearMemory { get; set; }

        /// <summary>
        /// Multi-language settings
        /// </summary>
        public DataUpdateMultipleLanguages MultipleLanguage { get; set; }

        /// <summary>
        /// Character size
        /// </summary>
        public DataUpdateCharSizes CharSizes { get; set; }
    }
}
