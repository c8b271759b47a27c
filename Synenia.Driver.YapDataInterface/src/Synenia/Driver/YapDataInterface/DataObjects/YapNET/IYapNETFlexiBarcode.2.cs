/*
 * Flexi barcode layout with an integer BarcodeNumber and digit counts for the whole barcode, the
 * item code and two program data fields. Flag, check digit, program data and shift values are
 * strings. IYapPelroRo_File and IYapSmEth_File both use it.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    public interface IYapNETFlexiBarcode
    {
        int BarcodeNumber { get; set; }
        string CheckDigit { get; set; }
        string FlagType { get; set; }
        int FlexiBarcodeDigitNumber { get; set; }
        int ItemCodeDigitNumber { get; set; }
        string ProgramData1 { get; set; }
        int ProgramData1DigitNumber { get; set; }
        string ProgramData1Shift { get; set; }
        string ProgramData2 { get; set; }
        int ProgramData2DigitNumber { get; set; }
        string ProgramData2Shift { get; set; }
    }
}
