/*
 * Narrow is 4, Normal 6 and Wide 8; the default value 0 has no name.
 */
namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums
{
    public enum YapWidthTypes
    {
        Normal = 6,

        Wide = 8,

        Narrow = 4,
    }
}
