/*
 * Links a barcode entry to an AI code by number and also holds an AI code object.
 */
using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
    public interface IYapNETBarcodeItem
    {
        int AiCodeLinkedNumber { get; set; }
        string StatusField { get; set; }

        IYapNETAiCode Code128Field { get; set; }

    }
}
