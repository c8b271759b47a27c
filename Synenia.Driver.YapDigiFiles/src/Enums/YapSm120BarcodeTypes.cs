/*
 * Maps barcode type names to fixed numeric codes.
 */
namespace Synenia.Driver.YapDigiFiles.Enums
{
    public enum YapSm120BarcodeTypes
    {
        /// <summary>
        /// Default is 86, not zero, and no member is zero, so an unset field of this type is not
        /// Default.
        /// </summary>
        Default = 86,
        EAN128 = 1,
        RSS = 2,
        CODE128 = 3,
        PDF417 = 4,
        GS1QR = 5,
        GS1DataMatrix = 6,
        GS1DataBarComposite = 7,
        Codabar = 8,
        Code39 = 9,
        GMCode = 10
    }
}
