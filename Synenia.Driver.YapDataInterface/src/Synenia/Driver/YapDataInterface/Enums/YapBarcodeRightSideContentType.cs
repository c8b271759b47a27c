/*
 * What a barcode's right-side content holds; Unknown is zero.
 */
namespace Synenia.Driver.YapDataInterface.Enums
{
    public enum YapBarcodeRightSideContentType { Unknown, Weight, Price, Quantity }
}
