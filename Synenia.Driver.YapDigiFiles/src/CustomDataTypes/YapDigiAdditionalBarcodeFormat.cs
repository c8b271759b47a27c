using System;

using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiFiles.CustomDataTypes
{
    /// <summary>
    /// An additional barcode of a PLU: its type and number and, for EAN-13, the format, right
    /// side and data.
    /// </summary>
    [Serializable]
    public class YapDigiAdditionalBarcodeFormat
    {
        public YapBarcodeTypes BarcodeType { get; set; }

        public int BarcodeNumber { get; set; }

        public YapBarcodeFormatTypes EAN13Type { get; set; }

        public string EAN13Data { get; set; }

        public YapBarcodeRightSideTypes EAN13RightSide { get; set; }
    }
}
