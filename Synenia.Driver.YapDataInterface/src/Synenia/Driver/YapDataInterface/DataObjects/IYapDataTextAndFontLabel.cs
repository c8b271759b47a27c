/*
 * Groups a list of text-and-font lines under a string LabelNumber and an integer Number.
 */
using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects
{
    public interface IYapDataTextAndFontLabel
    {
        string LabelNumber { get; set; }
        int Number { get; set; }
        List<IYapDataTextAndFont> TextList { get; set; }
    }
}
