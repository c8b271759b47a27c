/*
 * Named, numbered list of IYapNETAiCodeItem entries, plus one separate item in FieldDefault. Both
 * are typed through the YapNET namespace alias.
 */
using System;
using System.Collections.Generic;

using YapNET = Synenia.Driver.YapDataInterface.DataObjects.YapNET;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    public interface IYapNETAiCode
    {
        List<YapNET.Items.IYapNETAiCodeItem> ItemList { get; set; }
        YapNET.Items.IYapNETAiCodeItem FieldDefault { get; set; }
        String Name { get; set; }
        Int32 Number { get; set; }
    }
}
