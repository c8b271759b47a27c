namespace Synenia.Driver.YapDigiDPSDevice.Enums
{
    /// <summary>
    /// Barcode layouts of the DPS scales as written to the PLU file (F = flag, C = code, P = price,
    /// W = weight, CD = check digit). EanAddData is the type the PLU encoder writes as a fixed 94
    /// for an additional price barcode.
    /// </summary>
    public enum YapDigiDPSBarcodeFormatTypes
    {
        NonBarcode = 0,
        F1F2_CC_PPPPPPPP_CD = 1,
        F1F2_CC_WWWWWWWW_CD = 2,
        F1F2_CCC_PPPPPPP_CD = 3,
        F1F2_CCC_WWWWWW_CD = 4,
        F1F2_CCCC_PCD_PPPPP_CD = 5,
        F1F2_CCCC_PPPPPP_CD = 6,
        F1F2_CCCC_WCD_WWWWW_CD = 7,
        F1F2_CCCC_WWWWWW_CD = 8,
        F1F2_CCCCC_0_PPPP_CD = 9,
        F1F2_CCCCC_0_WWWW_CD = 10,
        F1F2_CCCCC_CD = 11,
        F1F2_CCCCC_PCD_PPPP_CD = 12,
        F1F2_CCCCC_PPPPP_CD = 13,
        F1F2_CCCCC_WCD_WWWW_CD = 14,
        F1F2_CCCCC_WWWWW_CD = 15,
        F1F2_CCCCCC_PPPP_CD = 16,
        F1F2_CCCCCC_WWWW_CD = 17,
        F1F2_CCCCCCCCCC_CD = 18,
        F2_CC_PPPP_CD = 19,
        F2_CC_WWWW_CD = 20,
        F2_CCCCC_PCD_PPPPP_CD = 21,
        F2_CCCCC_PPPPPP_CD = 22,
        F2_CCCCC_WCD_WWWWW_CD = 23,
        F2_CCCCC_WWWWWW_CD = 24,
        F2_CCCCCC_PCD_PPPP_CD = 25,
        F2_CCCCCC_PPPPP_CD = 26,
        F2_CCCCCC_WCD_WWWW_CD = 27,
        F2_CCCCCC_WWWWW_CD = 28,
        Default = 29,
        EanAddData = 94
    }
}
