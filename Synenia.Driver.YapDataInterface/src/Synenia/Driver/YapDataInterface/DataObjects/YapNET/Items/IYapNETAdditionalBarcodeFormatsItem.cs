/*
 * Describes one numbered extra barcode format, holding its content, format, EAN and type as plain
 * strings.
 */
using System;
using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    public interface IYapNETAdditionalBarcodeFormatsItem
    {
        string BarcodeContent { get; set; }
        string BarcodeFormat { get; set; }
        string EAN { get; set; }
        int Number { get; set; }
        string Type { get; set; }
    }
}
