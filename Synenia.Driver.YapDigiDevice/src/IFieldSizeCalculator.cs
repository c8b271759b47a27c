/*
 * Declares the contract for estimating a print format field's size on a given device, optionally
 * from a text file's contents; DigiFieldSizeCalculator implements it.
 */
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiFiles.Misc;

namespace Synenia.Driver.YapDigiDevice
{
    public interface IFieldSizeCalculator
    {
        Rect CalculateFieldSize(YapDigiAbstractDevice device, YapDigiPrintFormatField field, YapDigiTextFile text);
    }
}
