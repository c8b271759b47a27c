/*
 * Describes one field placed on a label: its X and Y position, rotation angle, frame size and
 * border, font and alignment, and a list of texts with fonts. Text layout flags such as word wrap,
 * linefeed handling and a character separator sit beside the barcode segment and size options.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    public interface IYapNETLabelItem
    {
        int Angle { get; set; }
        string FieldName { get; set; }
        double FrameHeight { get; set; }
        double FrameWidth { get; set; }
        string ImageNumber { get; set; }
        string Status { get; set; }

        List<IYapDataTextAndFont> TextList { get; set; }

        double X { get; set; }
        double Y { get; set; }

        int FrameBorder { get; set; }
        string NumberOfDigits { get; set; }
        string Alignment { get; set; }
        string Font { get; set; }

        /// <summary>
        /// The zero values of these two enums are Two and Standard.
        /// </summary>
        YapBarcodeSegmentTypes BarcodeSegmentType { get; set; }
        YapBarcodeSizesTypes BarcodeSizesType { get; set; }
        int CharMargin { get; set; }
        int LineMargin { get; set; }

        string FontPriority { get; set; }
        bool Linerless { get; set; }
        string CharSeparator { get; set; }
        bool WordWrap { get; set; }
        bool PrintCharSeparatorAtLineEnd { get; set; }
        bool IgnoreLinefeed { get; set; }
    }
}
