/*
 * Container update item that links a container number to a PLU number and is keyed by the
 * container number.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Synenia.Driver.Api.Listeners;
using Synenia.Driver.Api.Models.Common;

namespace Synenia.Driver.Api.Models.DataUpdate.Containers
{
    /// <summary>
    /// Container
    /// </summary>
    public class DataUpdateContainer : DataSetItem
    {
        [XmlIgnore]
        public override string Id
        {
            // The Id is the container number as text, so container 12 gets Id "12"; it is kept out
            // of the XML because Number is already written.
            get { return this.Number.ToString(); }
        }

        /// <summary>
        /// Data set type
        /// </summary>
        public override DeviceDataSetType DataSet
        {
            get { return DeviceDataSetType.Container; }
        }

        /// <summary>
        /// Container number
        /// </summary>
        [Range(0, 2147483647)]
        public int Number { get; set; }

        /// <summary>
        /// Plu number
        /// </summary>
        [Range(0, 999999)]
        public int PluNumber { get; set; }
    }
}
