using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using Synenia.Driver.Api.Listeners;
using Synenia.Driver.Api.Models.Common;

namespace Synenia.Driver.Api.Models.DataUpdate.Barcodes
{
    /// <summary>
    /// Bar code
    /// </summary>
    public class DataUpdateBarcode : DataSetItem
    {
        /// <summary>
        /// Id only restates Number and is kept out of the XML.
        /// </summary>
        [XmlIgnore]
        public override string Id
        {
            // Number is 1–99999, so barcode 120 gives Id "120".
            get { return this.Number.ToString(); }
        }

        /// <summary>
        /// Data set type
        /// </summary>
        public override DeviceDataSetType DataSet
        {
            // Fixed to the Barcodes data set. Fields starts empty and is null only if a caller
            // assigns null. A field can carry both an ApplicationIdentifierNumber and a full
            // ApplicationIdentifier object, and nothing here keeps the two in step.
            get { return DeviceDataSetType.Barcodes; }
        }

        /// <summary>
        ///  Barcode number
        /// </summary>
        [Required(ErrorMessage = "Numer kodu kreskowego jest wymagany")]
        [Range(1, 99999)]
        public int Number { get; set; }

        /// <summary>
        ///  Barcode type
        /// </summary>
        public string Name { get; set; }

        public DataUpdateBarcodeType Type { get; set; }

        /// <summary>
        /// Barcode format type
        /// </summary>
        public DataUpdateBarcodeFormatType BarcodeFormatType { get; set; }

        /// <summary>
        /// Data array
        /// </summary>
        public List<DataUpdateBarcodeField> Fields { get; set; } = new List<DataUpdateBarcodeField>();
    }

    /// <summary>
    /// Barcode Data
    /// </summary>
    [XmlRoot("Field")]
    public class DataUpdateBarcodeField
    {
        /// <summary>
        /// Order
        /// </summary>
        public int Order { get; set; }

        /// <summary>
        /// Number of application identifier
        /// </summary>
        public int ApplicationIdentifierNumber { get; set; }

        /// <summary>
        /// Application identifier
        /// </summary>
        public DataUpdateApplicationIdentifier ApplicationIdentifier { get; set; }

        /// <summary>
        /// Settings when specifying Code Editing
        /// </summary>
        public DataUpdateBarcodeFieldStatus Status { get; set; }
    }
}
