/*
 * Holds eight free-form string codes as settable properties. Because the class is marked
 * Serializable, the binary Clone extension can copy it.
 */
namespace Synenia.Driver.YapDigiFiles
{
    using System;

    [Serializable]
    public class YapDigiAdditionalBarcodeData
    {
        public string FreeCode1 { get; set; }

        public string FreeCode2 { get; set; }

        public string FreeCode3 { get; set; }

        public string FreeCode4 { get; set; }

        public string FreeCode5 { get; set; }

        public string FreeCode6 { get; set; }

        public string FreeCode7 { get; set; }

        public string FreeCode8 { get; set; }
    }
}
