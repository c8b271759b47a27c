namespace Synenia.Driver.YapDigiSMFTPDevice.Enums
{
    /// <summary>
    /// YapDigiSMFTPの記号
    /// </summary>
    public enum YapDigiSMFTPQuantitySymbolTypes
    {
        /// <summary>
        /// なし
        /// </summary>
        NoSymbol = 0,

        /// <summary>
        /// ＰＣＳ
        /// </summary>
        PCS = 1,

        /// <summary>
        /// ｆｏｒ
        /// </summary>
        FOR = 2,

        /// <summary>
        /// ｋｇ
        /// </summary>
        KG = 3,

        /// <summary>
        /// Ｌｂ
        /// </summary>
        LB = 4,

        /// <summary>
        /// ｇ
        /// </summary>
        G = 5,

        /// <summary>
        /// ｏｚ
        /// </summary>
        OZ = 6
    }
}
