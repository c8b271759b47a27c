using System;

namespace Synenia.Driver.YapDigiSMFTPDevice.Enums
{
    /// <summary>
    /// YapDigiSMFTPの書式
    /// </summary>
    [Flags]
    public enum YapDigiSMFTPFontStyleTypes
    {
        /// <summary>
        /// 標準
        /// </summary>
        Normal = 0,

        /// <summary>
        /// フレーム付き
        /// </summary>
        Frame = 1,

        /// <summary>
        /// 反転
        /// </summary>
        Invert = 2,

        /// <summary>
        /// アンダーライン
        /// </summary>
        Underline = 3,

        /// <summary>
        /// 太字
        /// </summary>
        Bold = 4
    }
}
