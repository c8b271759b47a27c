using System.Xml.Serialization;
using Synenia.Driver.Api.Models.Common;

namespace Synenia.Driver.Api.Models.DataUpdate.Configuration
{
    /// <summary>
    /// Multi-language settings
    /// </summary>
    /// <remarks>
    /// * If there is no change to the selected number, set the same number and set only the change language.
    /// * The change after the power is turned off and on the target.
    /// * If Language is not specified, it means that the select number is changed to invalid.
    /// * If Language is specified, it means that the selection number is changed to valid.
    /// * Also, the language specified in Language is specified. When changing language, please note the following.
    /// </remarks>
    public class DataUpdateMultipleLanguage
    {
        /// <summary>
        /// Multi-language select number
        /// </summary>
        public int Number { get; set; }

        /// <summary>
        /// Language
        /// </summary>
        public Language Language { get; set; }
    }
}
