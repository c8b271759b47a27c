/*
 * Declares the lookup from a font size type to its glyph metrics; DigiFontSizeCalculator
 * implements it.
 */
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.YapDigiDevice
{
    public interface IFontSizeCalculator
    {
        YapDigiFontSize CalculateFontSize(YapFontSizeTypes fontSize);
    }
}
