/*
 * Numbered block of text-and-font lines under a string LabelNumber; IYapNETPlu.Advertisement
 * refers to it.
 */
using System;
using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    public interface IYapNETAdvertisement
    {
        string LabelNumber { get; set; }
        List<IYapDataTextAndFont> TextLineList { get; set; }
        Int32 TextNumber { get; set; }
    }
}
