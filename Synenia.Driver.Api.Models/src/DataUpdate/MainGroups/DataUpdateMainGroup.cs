/*
 * Describes one main group in a device data update, with a bounded number, an optional linked
 * department number and a name. Its Id is the number as text.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataUpdate.MainGroups
{
    public class DataUpdateMainGroup : DataSetItem
    {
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
                return DeviceDataSetType.MainGroup;
            }
        }

        /// <summary>
        /// The range is inclusive, so when annotation validation runs, 0 and 998 are rejected.
        /// </summary>
        [Range(1, 997)]
        public int Number { get; set; }

        /// <summary>
        /// A null value passes Range validation, so only a supplied number has to fall between 0
        /// and 97.
        /// </summary>
        [Range(0, 97)]
        public int? LinkedDepartmentNumber { get; set; }

        public string Name { get; set; }
    }
}
