/*
 * Carries one flexible-barcode layout behind the IYapNETFlexiBarcode contract, with every property
 * preset by the constructor so none of its strings reads as null before a caller fills it.
 */
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;

namespace FlexiBarcodes
{
    /// <summary>
    /// フレキシブルバーコード情報
    /// .NET
    /// </summary>
    internal class FlexiBarcodeSettings : IYapNETFlexiBarcode
    {
        public FlexiBarcodeSettings()
        {
            BarcodeNumber = 0;
            FlagType = "";
            // ItemCodeDigitNumber is the only digit count that starts at 1; the program-data and
            // barcode digit counts begin at zero until set.
            ItemCodeDigitNumber = 1;
            ProgramData1DigitNumber = 0;
            ProgramData2DigitNumber = 0;
            ProgramData1 = "";
            ProgramData2 = "";
            FlexiBarcodeDigitNumber = 0;
            CheckDigit = "";
            ProgramData1Shift = "";
            ProgramData2Shift = "";
        }

        public int BarcodeNumber { get; set; }

        public string FlagType { get; set; }

        public int ItemCodeDigitNumber { get; set; }

        public int ProgramData1DigitNumber { get; set; }

        public int ProgramData2DigitNumber { get; set; }

        public string ProgramData1 { get; set; }

        public string ProgramData2 { get; set; }

        public int FlexiBarcodeDigitNumber { get; set; }

        public string CheckDigit { get; set; }

        public string ProgramData1Shift { get; set; }

        public string ProgramData2Shift { get; set; }
    }
}
