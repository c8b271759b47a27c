/*
 * Describes one positioned field on a label, giving its placement, size, angle, anchor, status and
 * extra parameters. The ShouldSerialize methods keep default anchors and empty parameter lists out
 * of the XML.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Synenia.Driver.Api.Models.Common;

namespace Synenia.Driver.Api.Models.DataUpdate.Labels
{
    public class DataUpdateLabelField
    {
        [Required]
        public string Name { get; set; }

        [Required]
        public double X { get; set; }

        [Required]
        public double Y { get; set; }

        [Required]
        public double Height { get; set; }

        [Required]
        public double Width { get; set; }

        public double Angle { get; set; }

        public DataUpdateLabelFieldPositionAnchor PositionAnchor { get; set; }

        /// <summary>
        /// TopLeft is treated as the implied anchor, so only other anchors are written.
        /// </summary>
        public bool ShouldSerializePositionAnchor()
        {
            return PositionAnchor != DataUpdateLabelFieldPositionAnchor.TopLeft;
        }

        public string Status { get; set; }

        /// <summary>
        /// Without an XmlElement attribute, this list is written inside a Parameters wrapper
        /// element, unlike the repeated Parameter elements used on the label itself.
        /// </summary>
        public List<Property> Parameters { get; set; } = new List<Property>();

        public bool ShouldSerializeParameters()
        {
            return Parameters != null && Parameters.Any();
        }
    }
}
