/*
 * Numbered barcode value. A PLU lists these in AdditionalBarcodeData.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Plus
{
  public class PluAdditionalBarcodeData
  {
    public int Number { get; set; }

    public string Value { get; set; }
  }
}
