/*
 * Two to Eight hold codes 0 to 3, and the Segment names continue at 4 to 7 without sharing any
 * code.
 */
namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums
{
    public enum YapBarcodeSegmentTypes
    {
        Two = 0,

        Four = 1,

        Six = 2,

        Eight = 3,
        // Names the DPS5600 print-format read uses.
        Segment0 = 4,
        Segment2 = 5,
        Segment3 = 6,
        Segment4 = 7,
    }
}
