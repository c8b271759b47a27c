/*
 * Numbered list of text-and-font lines; IYapNETPlu.ShopName refers to it.
 */
using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    public interface IYapNETShopName
    {
        int ShopNameNumber { get; set; }
        List<IYapDataTextAndFont> TextLineList { get; set; }
    }
}
