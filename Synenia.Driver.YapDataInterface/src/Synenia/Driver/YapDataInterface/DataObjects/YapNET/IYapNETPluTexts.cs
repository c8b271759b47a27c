using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// ＰＬＵテキスト情報
    /// .NET
    /// </summary>
    public interface IYapNETPluTexts
    {
        /// <summary>
        /// テキスト一覧
        /// </summary>
        List<IYapDataTextAndFont> TextList { get; set; }
        /// <summary>
        /// テキスト登録要素番号
        /// </summary>
        int TextNumber { get; set; }
    }
}
