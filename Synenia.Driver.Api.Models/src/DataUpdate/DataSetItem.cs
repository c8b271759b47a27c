/*
 * Base for data-set items written as XML attributes: each item carries a deletion flag, an
 * optional modification time and an optional Uid, while subclasses supply Id and DataSet, which
 * ToString uses.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataUpdate
{
    public abstract class DataSetItem : IDataSetItem
    {
        [XmlAttribute]
        public bool IsDeleted { get; set; }

        [XmlIgnore]
        public DateTime? LastModified { get; set; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [XmlAttribute("LastModified")]
        public string LastModifiedText
        {
            // Null when no time is set; otherwise the sortable pattern yyyy-MM-ddTHH:mm:ss, which
            // drops fractions of seconds and any zone offset.
            get { return LastModified.HasValue ? LastModified.Value.ToString("s") : null; }
            // DateTime.Parse uses the current culture and throws FormatException on unparseable
            // text.
            set { LastModified = value != null ? (DateTime?)DateTime.Parse(value) : null; }
        }
            

        [XmlAttribute("Uid")]
        public string Uid { get; set; }

        /// <summary>
        /// XmlSerializer calls this by naming convention, so a null or empty Uid is left out of the
        /// output.
        /// </summary>
        public bool ShouldSerializeUid()
        {
            return !string.IsNullOrEmpty(Uid);
        }

        public abstract string Id { get; }
        [XmlIgnore]
        public abstract DeviceDataSetType DataSet { get; }

        public override string ToString()
        {
            return string.Format("{0} Id={1} IsDeleted={2}", GetType().Name, Id, IsDeleted);
        }
    }
}
