/*
 * Tax rate record keyed by number, carrying an integer value and a rate type.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataUpdate.Tax
{
    public class DataUpdateTaxRate : DataSetItem
    {
        [XmlIgnore]
        public override string Id => Number.ToString();

        public override DeviceDataSetType DataSet => DeviceDataSetType.TaxRates;

        /// <summary>
        /// Number has no range check, so any integer passes validation.
        /// </summary>
        public int Number { get; set; }

        public int Value { get; set; }

        public TaxRateType Type { get; set; }
    }
}
