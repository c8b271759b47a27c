/*
 * Barcode segment counts, two to eight; Two is zero.
 */
namespace Synenia.Driver.YapDataInterface.Enums
{
    public enum YapBarcodeSegmentTypes { Two, Four, Six, Eight};
}
