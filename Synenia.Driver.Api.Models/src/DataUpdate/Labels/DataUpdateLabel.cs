/*
 * Describes one label layout for a device data update: its size, optional gap, pre-print and
 * rotation, plus its fields and free-form parameters. The ShouldSerialize methods follow the
 * XmlSerializer naming pattern, so each one decides whether its matching property is written. This
 * keeps unset or default values out of the XML. Id is the label number as text, and the item
 * reports itself as belonging to the Labels data set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml.Serialization;
using Synenia.Driver.Api.Models.Common;

namespace Synenia.Driver.Api.Models.DataUpdate.Labels
{
    public class DataUpdateLabel : DataSetItem
    {
        /// <summary>
        /// Derived from Number, for example 3 becomes "3", and kept out of the XML so the number is
        /// not written twice.
        /// </summary>
        [XmlIgnore]
        public override string Id
        {
            get
            {
                return Number.ToString();
            }
        }

        public override DeviceDataSetType DataSet
        {
            get
            {
                return DeviceDataSetType.Labels;
            }
        }

        public string Name { get; set; }

        public CoordinatesUnit CoordinatesUnit { get; set; }

        [Range(0, int.MaxValue)]
        public int Number { get; set; }

        [Range(0, double.MaxValue)]
        public double Height { get; set; }

        [Range(0, double.MaxValue)]
        public double Width { get; set; }

        [Range(0, double.MaxValue)]
        public double? Gap { get; set; }

        /// <summary>
        /// A null Gap omits the element entirely, rather than writing an empty or zero value.
        /// </summary>
        public bool ShouldSerializeGap()
        {
            return Gap.HasValue;
        }

        public DataUpdateLabelRotation Rotation { get; set; }

        /// <summary>
        /// Rotation is written only when it differs from None, so an unrotated label produces no
        /// Rotation element.
        /// </summary>
        public bool ShouldSerializeRotation()
        {
            return Rotation != DataUpdateLabelRotation.None;
        }

        [Range(0, double.MaxValue)]
        public double? PrePrint { get; set; }

        public bool ShouldSerializePrePrint()
        {
            return PrePrint.HasValue;
        }

        /// <summary>
        /// Fields appear as repeated Item elements with no wrapper, and Parameters likewise appear
        /// as repeated Parameter elements.
        /// </summary>
        [XmlElement("Item")]
        public List<DataUpdateLabelField> Fields { get; set; } = new List<DataUpdateLabelField>();

        /// <summary>
        /// A null or empty list writes nothing, so a label without fields carries no Item elements
        /// at all.
        /// </summary>
        public bool ShouldSerializeFields()
        {
            return Fields != null && Fields.Any();
        }

        [XmlElement("Parameter")]
        public List<Property> Parameters { get; set; } = new List<Property>();

        public bool ShouldSerializeParameters()
        {
            return Parameters != null && Parameters.Any();
        }
    }
}
