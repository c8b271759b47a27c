/*
 * Holds one additional barcode format record as five mutable properties behind the item interface.
 * It has no logic beyond storing what callers set. A new instance starts with empty strings and a
 * Number of -1, so unset text reads back as an empty string rather than null.
 */
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;

namespace AdditionalBarcodeFormats
{
    internal class AdditionalBarcodeFormatsItem : IYapNETAdditionalBarcodeFormatsItem
    {
        private string type;
        private string barcodeFormat;
        private string barcodeContent;
        private string ean;
        private int number;

        public AdditionalBarcodeFormatsItem()
            : base()
        {
            this.type = "";

            this.barcodeContent = "";

            this.barcodeFormat = "";

            this.ean = "";

            // Number starts at -1, not 0, and a caller can't tell this default apart from -1
            // assigned through the setter.
            this.number = -1;
        }

        public string Type
        {
            get
            {
                return this.type;
            }

            set
            {
                this.type = value;
            }
        }

        public string BarcodeFormat
        {
            get
            {
                return this.barcodeFormat;
            }

            set
            {
                this.barcodeFormat = value;
            }
        }

        public string BarcodeContent
        {
            get
            {
                return this.barcodeContent;
            }

            set
            {
                this.barcodeContent = value;
            }
        }

        public string EAN
        {
            get
            {
                return this.ean;
            }

            set
            {
                this.ean = value;
            }
        }

        public int Number
        {
            get
            {
                return this.number;
            }

            // No range check is made, so any int, negatives included, is stored as given.
            set
            {
                this.number = value;
            }
        }
    }
}
