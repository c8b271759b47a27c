/*
 * Linked element that also carries the barcode type and the EAN-13 format, right-side content and
 * data. All are written without predicates.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Plus
{
    using Synenia.Driver.Api.Models.Common;

    public class LinkedBarcodeFormat : LinkedElement
  {
    public DataUpdatePluBarcodeType BarcodeType { get; set; }

    public DataUpdatePluBarcodeFormat Ean13BarcodeFormat { get; set; }

    public DataUpdatePluBarcodeRightSideData Ean13RightSide { get; set; }

    public string Ean13Data { get; set; }
  }
}
