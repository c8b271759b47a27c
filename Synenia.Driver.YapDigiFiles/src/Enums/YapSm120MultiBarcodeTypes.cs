/*
 * Multi-barcode type codes numbered 0 to 4; EAN128A, at zero, is the default value.
 */
namespace Synenia.Driver.YapDigiFiles.Enums
{
    public enum YapSm120MultiBarcodeTypes
    {
        EAN128A = 0,
        EAN128B = 1,
        EAN128C = 2,
        Barcode2DText = 3,
        DynamicBarcodeFile = 4
    }
}
