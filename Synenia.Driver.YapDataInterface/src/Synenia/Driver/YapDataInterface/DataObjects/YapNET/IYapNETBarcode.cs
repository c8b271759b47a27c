/*
 * Named, numbered barcode definition with a string Type and a list of IYapNETBarcodeItem entries
 * from the Items namespace.
 */
using System.Collections.Generic;

using YapNET = Synenia.Driver.YapDataInterface.DataObjects.YapNET;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    public interface IYapNETBarcode
    {
        List<YapNET.Items.IYapNETBarcodeItem> ItemList { get; set; }
        string Name { get; set; }
        int Number { get; set; }
        string Type { get; set; }
    }
}
