/*
 * XML model of a diagnostics report that adds, to the base response, a flat list of Property
 * elements and two sections, Specifications and Diagnostics, each holding a timestamp and a list
 * of name/value entries. Both sections are created with the response and start with empty lists,
 * so readers can walk them without null checks unless a caller assigns null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using Synenia.Driver.Api.Models.Common;

namespace Synenia.Driver.Api.Models.Reports.Diagnostics
{
    public class DiagnosticsResponse : ReadUpdateBase
    {
        /// <summary>
        /// XmlElement on a list writes each entry as a repeated Property element directly under the
        /// response, with no wrapping list element.
        /// </summary>
        [XmlElement("Property")]
        public List<Property> Parameters { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeProperties()
        {
            return Parameters != null && Parameters.Any();
        }

        public Specifications Specifications { get; set; } = new Specifications();

        public Diagnostics Diagnostics { get; set; } = new Diagnostics();
    }
    public class Specifications
    {
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// XmlSerializer calls this by naming convention; a null or empty Items list is left out of
        /// the output.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeItems()
        {
            return Items != null && Items.Any();
        }

        /// <summary>
        /// Entries appear as repeated Specification elements inside the Specifications element.
        /// </summary>
        [XmlElement("Specification")]
        public List<Specification> Items { get; set; } = new List<Specification>();
    }
    public class Parameters
    {

        public DateTime Timestamp { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeItems()
        {
            return Items != null && Items.Any();
        }

        [XmlElement("Specification")]
        public List<Specification> Items { get; set; } = new List<Specification>();
    }
    public class Specification
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
    public class Diagnostics
    {
        public DateTime Timestamp { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeItems()
        {
            return Items != null && Items.Any();
        }

        /// <summary>
        /// Entries appear as repeated Diagnostic elements inside the Diagnostics element.
        /// </summary>
        [XmlElement("Diagnostic")]
        public List<Diagnostic> Items { get; set; } = new List<Diagnostic>();
    }
    public class Diagnostic
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
