/*
 * Barcode size choices; Standard comes first, so it is zero.
 */
namespace Synenia.Driver.YapDataInterface.Enums
{
    public enum YapBarcodeSizesTypes { Standard, Medium, Wide, Narrow };
}
