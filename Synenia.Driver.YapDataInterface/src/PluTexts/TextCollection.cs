/*
 * Groups a list of texts with fonts under one text number behind the IYapNETPluTexts contract.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;

namespace PluTexts
{
    /// <summary>
    /// ＰＬＵテキスト情報
    /// .NET
    /// </summary>
    internal class TextCollection : IYapNETPluTexts
    {
        public TextCollection()
        {
            // The list starts empty rather than null, and TextNumber starts at -1.
            TextList = new List<IYapDataTextAndFont>();
            TextNumber = -1;
        }

        public List<IYapDataTextAndFont> TextList { get; set; }

        public int TextNumber { get; set; }
    }
}
