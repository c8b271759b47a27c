/*
 * Wraps a receipt buffer file as a plain list of its transaction records.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty.Items;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty
{
    public interface IYapNETRTReceiptBufferFile
    {
        List<IYapNetRTReceiptBufferFileItem> Items { get; set; }
    }
}
