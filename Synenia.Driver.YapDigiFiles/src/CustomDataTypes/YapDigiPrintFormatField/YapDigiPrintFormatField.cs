using System;
using System.Xml.Serialization;

using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;

namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField
{
    /// <summary>
    /// One field (text, price, barcode, logo, ...) of a label print format: where it sits, how
    /// it is drawn and what it shows. Position and size are in millimetres.
    /// </summary>
    [Serializable]
    public class YapDigiPrintFormatField : YapDigiAbstractFile
    {
        public YapDigiPrintFormatField()
        {
            Reset();
        }

        public YapDigiPrintFormatField(YapFieldNames fieldName)
        {
            Reset();
            Fieldname = fieldName;
        }

        public YapDigiPrintFormatField(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        /// <summary>
        /// The record number of a field is the number of the print format it belongs to.
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber
        {
            get { return PrintFormatNumber; }
            protected set { PrintFormatNumber = value; }
        }

        public int PrintFormatNumber { get; set; }

        /// <summary>
        /// Height of the print format the field belongs to (RM5800 field jobs need it).
        /// </summary>
        public double PrintFormatHeight { get; set; }

        public YapFieldNames Fieldname { get; set; }

        public YapStatusTypes Status { get; set; }

        public double X { get; set; }

        public double Y { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public YapAngleTypes Angle { get; set; }

        public int Color { get; set; }

        public YapAlignmentTypes Alignment { get; set; }

        public YapVerticalAlignmentTypes VerticalAlignment { get; set; }

        public int CharMargin { get; set; }

        public int LineMargin { get; set; }

        public YapFontSizeTypes CharacterSize { get; set; }

        public YapFieldFontPriority FontPriority { get; set; }

        public int ThicknessFrame { get; set; }

        public int NumberDigits { get; set; }

        public int TextNumber { get; set; }

        /// <summary>
        /// Text record printed in the field; its lines decide the field's size. A record number of
        /// 0 means the field has no linked text.
        /// </summary>
        public YapDigiTextFile TextFile { get; set; }

        public int ImageNumber { get; set; }

        public YapBarcodeSegmentTypes BarcodeSegments { get; set; }

        public YapBarcodeSizes BarcodeSize { get; set; }

        public YapLogoSizes LogoSize { get; set; }

        public bool Linerless { get; set; }

        public string CharSeparator { get; set; } = "";

        public bool WordWrap { get; set; }

        public bool PrintCharSeparatorAtLineEnd { get; set; }

        public bool IgnoreLinefeed { get; set; }

        public bool PrintTextAsQrCode { get; set; }

        public int QrCodeSize { get; set; }

        public int QrCodeNumber { get; set; }

        public bool QrCodeWithAi { get; set; }

        public YapCentType CentType { get; set; }

        public YapAutoSizing AutoSizing { get; set; }

        public YapRm5800AlignmentType Rm5800AlignmentType { get; set; }

        public YapInvertColor InvertColor { get; set; }

        public override void Reset()
        {
            TextFile = new YapDigiTextFile();
        }
    }
}
