/*
 * Numbered list of text-and-font lines with an Int32 TextNumber, shaped like IYapNETSecondName and
 * IYapNETShopName.
 */
using System;
using System.Collections.Generic;

using Synenia.Driver.YapDataInterface.DataObjects;
using YapNET = Synenia.Driver.YapDataInterface.DataObjects.YapNET;
using Synenia.Driver.YapDataInterface.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    public interface IYapNETPluTexts
    {
        List<IYapDataTextAndFont> TextList { get; set; }
        Int32 TextNumber { get; set; }
    }
}
