/*
 * Pairs the barcode and application identifier update sets, which both start empty, and counts as
 * non-empty when either one reports content.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Barcodes
{
    public class DataUpdateBarcodesAndApplicationIdentifiers
    {
        public bool IsNotEmpty
        {
            // A null set counts as empty here, so either property may be set to null.
            get { return (this.Barcodes?.IsNotEmpty ?? false) || (this.ApplicationIdentifiers?.IsNotEmpty ?? false); }
        }

        /// <summary>
        /// Bar code statement
        /// </summary>
        public DataUpdateBarcodes Barcodes { get; set; } = new DataUpdateBarcodes();

        /// <summary>
        /// Application identifier array
        /// </summary>
        public DataUpdateApplicationIdentifiers ApplicationIdentifiers { get; set; } = new DataUpdateApplicationIdentifiers();
    }
}
