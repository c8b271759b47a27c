using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Synenia.Driver.Api.Listeners;
using Synenia.Driver.Api.Models.Common;

namespace Synenia.Driver.Api.Models.DataUpdate.Barcodes
{
    /// <summary>
    /// Value used for GS1-128 barcode synthesis
    /// </summary>
    /// <remarks>
    /// o Can be set with SM6500 series.
    /// ° Please specify maximum number of existing application identifiers.
    /// (Re-acquisition of existing application identifier information is recommended every time application identifier is updated from this application)
    /// </remarks>
    public class DataUpdateApplicationIdentifier : DataSetItem
    {
        /// <summary>
        /// Id only restates Number and is kept out of the XML, so only Number travels in the file.
        /// </summary>
        [XmlIgnore]
        public override string Id
        {
            // Number is 1–99999, so Id runs from "1" to "99999". Identifiers that share a Number
            // share an Id.
            get { return this.Number.ToString(); }
        }

        /// <summary>
        /// Data set type
        /// </summary>
        public override DeviceDataSetType DataSet
        {
            // Fixed to the ApplicationIdentifiers data set. IdentifierDataDigits is limited to
            // 0–4, while a field's DataDigits may be 0–99. Fields starts as an empty list, so
            // callers can add fields without a null check. Each field's Order is a plain int with
            // no range or uniqueness check here.
            get { return DeviceDataSetType.ApplicationIdentifiers; }
        }

        /// <summary>
        /// Application identifier name
        /// </summary>
        [Required(ErrorMessage =	"Nazwa identyfikatora zastosowań jest wymagana")]
        public string Name { get; set; }

        /// <summary>
        /// Number of application identifiers
        /// </summary>
        [Required(ErrorMessage = "Numer identyfikatora zastosowań jest wymagany")]
        [Range(1, 99999)]
        public int Number { get; set; }

        /// <summary>
        /// Number of identifier data digits
        /// </summary>
        [Range(0, 4)]
        public int IdentifierDataDigits { get; set; }

        /// <summary>
        /// Identifier data type
        /// </summary>
        public DataUpdateApplicationIdentifierDataType IdentifierDataType { get; set; }

        /// <summary>
        /// Identifier data preset
        /// </summary>
        public string IdentifierDataPreset { get; set; }

        /// <summary>
        /// Identifier data size
        /// </summary>
        public DataUpdateApplicationIdentifierDataSize IdentifierDataSize { get; set; }

        /// <summary>
        /// Identifier data source code
        /// </summary>
        public string IdentifierDataSourceCode { get; set; }

        /// <summary>
        /// Data array
        /// </summary>
        public List<DataUpdateApplicationIdentifierField> Fields { get; set; } = new List<DataUpdateApplicationIdentifierField>();
    }

    /// <summary>
    /// Application Identifier Data
    /// </summary>
    [XmlRoot("Field")]
    public class DataUpdateApplicationIdentifierField
    {
        /// <summary>
        /// Number of data digits
        /// </summary>
        [Required(ErrorMessage = "Ilość cyfr jest wymagana")]
        [Range(0, 99)]
        public byte DataDigits { get; set; }

        /// <summary>
        /// Data type
        /// </summary>
        [Required(ErrorMessage = "Typ danych jest wymagany")]
        public DataUpdateApplicationIdentifierDataType DataType { get; set; }

        /// <summary>
        /// Data preset
        /// </summary>
        public string DataPreset { get; set; }

        /// <summary>
        /// Data size
        /// </summary>
        [Required(ErrorMessage = "Rozmiar danych jest wymagany")]
        public DataUpdateApplicationIdentifierDataSize DataSize { get; set; }

        /// <summary>
        /// Identifier data source code
        /// </summary>
        public string ApplicationIdentifierDataSourceCode { get; set; }

        /// <summary>
        /// Order
        /// </summary>
        public int Order { get; set; }
    }
}
