/*
 * Label definition whose height, width, gap, back feed and pre-print values are strings. A bool
 * UseBackFeed sits beside the BackFeed string, and the label holds a list of IYapNETLabelItem
 * entries.
 */
using System.Collections.Generic;

using YapNET = Synenia.Driver.YapDataInterface.DataObjects.YapNET;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    public interface IYapNETLabel
    {
        string Height { get; set; }
        List<YapNET.Items.IYapNETLabelItem> ItemsList { get; set; }
        string LabelNumber { get; set; }
        string Width { get; set; }
        string GAP { get; set; }
        string Name { get; set; }
        string BackFeed { get; set; }
        string PrePrint { get; set; }

        bool UseBackFeed { get; set; }
    }
}
