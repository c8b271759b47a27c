/*
 * None is 0, the type's default; NormalSize is 1 and DoubleSize is 2.
 */
namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums
{
    public enum YapLogoSizes
    {
        None = 0,

        NormalSize = 1,

        DoubleSize = 2,
    }
}
