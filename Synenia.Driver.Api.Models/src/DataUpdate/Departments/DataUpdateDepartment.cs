using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Synenia.Driver.Api.Listeners;
using Synenia.Driver.Api.Models.Common;

namespace Synenia.Driver.Api.Models.DataUpdate.Departments
{
    /// <summary>
    /// A Class that defines PLU (items) by department
    /// </summary>
    public class DataUpdateDepartment : DataSetItem
    {
        /// <summary>
        /// Id only restates Number, so it is kept out of the XML and only Number is sent.
        /// </summary>
        [XmlIgnore]
        public override string Id
        {
            // Number is limited to 1–99, so Id runs from "1" to "99"; department 7 gives "7".
            get { return this.Number.ToString(); }
        }

        /// <summary>
        /// Data set type
        /// </summary>
        public override DeviceDataSetType DataSet
        {
            get { return DeviceDataSetType.Department; }
        }

        /// <summary>
        /// Number of assigned departments
        /// </summary>
        [Range(1, 99)]
        public int Number { get; set; }

        /// <summary>
        /// Item name
        /// </summary>
        public string Name { get; set; }
    }
}
