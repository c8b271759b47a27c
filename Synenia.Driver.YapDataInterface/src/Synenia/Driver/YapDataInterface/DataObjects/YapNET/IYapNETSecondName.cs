/*
 * Numbered list of text-and-font lines; IYapNETPlu.SecondName refers to it.
 */
using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    public interface IYapNETSecondName
    {
        int SecondNameNumber { get; set; }
        List<IYapDataTextAndFont> TextLineList { get; set; }
    }
}
