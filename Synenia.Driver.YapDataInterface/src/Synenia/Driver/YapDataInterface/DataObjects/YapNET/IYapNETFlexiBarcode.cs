namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET
{
    /// <summary>
    /// フレキシブルバーコード情報
    /// .NET
    /// </summary>
    public interface IYapNETFlexiBarcode
    {
        /// <summary>
        /// バーコード区分
        /// </summary>
        int BarcodeNumber {get;set;}

        /// <summary>
        /// フラグキャラクタータイプ
        /// </summary>
        string FlagType {get;set;}

        /// <summary>
        /// 商品コード桁数
        /// </summary>
        int ItemCodeDigitNumber {get;set;}

        /// <summary>
        /// 桁シフトコード1桁数
        /// </summary>
        int ProgramData1DigitNumber {get;set;}

        /// <summary>
        /// 桁シフトコード2桁数
        /// </summary>
        int ProgramData2DigitNumber {get;set;}

        /// <summary>
        /// 桁シフトコード1
        /// </summary>
        string ProgramData1 {get;set;}

        /// <summary>
        /// 桁シフトコード2
        /// </summary>
        string ProgramData2 {get;set;}

        /// <summary>
        /// バーコード桁
        /// </summary>
        int FlexiBarcodeDigitNumber {get;set;}

        /// <summary>
        /// チェックデジットコード
        /// </summary>
        string CheckDigit {get;set;}

        /// <summary>
        /// 桁シフトコード1
        /// </summary>
        string ProgramData1Shift {get;set;}

        /// <summary>
        /// 桁シフトコード2
        /// </summary>
        string ProgramData2Shift {get;set;}

    }
}
