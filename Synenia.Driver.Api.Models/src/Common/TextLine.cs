using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.Common
{
    /// <summary>
    /// Text row data
    /// </summary>
    public class TextLine
    {
        /// <summary>
        /// Row number
        /// </summary>
        [XmlAttribute]
        [Range(0, Int32.MaxValue)]
        public int Number { get; set; }

        /// <summary>
        /// Character wording
        /// (Maximum 254 characters)
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Row print format
        /// </summary>
        public string FontSize { get; set; }
    }
}
