/*
 * Barcode format codes, one per value. Default and NonBarcode take 0 and 1, the fixed layouts 2 to
 * 20, and FlexiBarcode1 to FlexiBarcode9 21 to 29. Code128 follows at 30 and further names run
 * from 31 to 47. The aliases reuse existing codes and add none.
 */
namespace Synenia.Driver.YapDigiFiles.Enums
{
    public enum YapBarcodeFormatTypes
    {
        Default = 0,

        NonBarcode = 1,

        F1F2_CCCCC_XCD_XXXX_CD = 2,

        F2_CCCCCC_XCD_XXXX_CD = 3,

        F1F2_CCCCC_0_XXXX_CD = 4,

        F1F2_CCCCCC_XXXX_CD = 5,

        F1F2_CCCCC_XXXXX_CD = 6,

        F2_CCCCCC_XXXXX_CD = 7,

        F2_CCCCC_XXXXXX_CD = 8,

        F1F2_CCCCCCCCCC_CD = 9,

        F1F2_CCCC_XXXXXX_CD = 10,

        F1F2_CCCCC_CD = 11,

        F2_CC_XXXX_CD = 12,

        F1_0_CCCCC_XCD_XXXX_CD = 13,

        F1_0_CCCCCC_XXXX_CD = 14,

        F1F2_CCCC_XCD_XXXXX_CD = 15,

        F2_CCCCC_XCD_XXXXX_CD = 16,

        F1F2_CCC_XXXXXXX_CD = 17,

        F1F2_CC_XXXXXXXX_CD = 18,

        CCC_WWWW_PPPPP_CD = 19,

        F1F2_CCCCC_PCD_XXXX_CD = 20,

        FlexiBarcode1 = 21,

        FlexiBarcode2 = 22,

        FlexiBarcode3 = 23,

        FlexiBarcode4 = 24,

        FlexiBarcode5 = 25,

        FlexiBarcode6 = 26,

        FlexiBarcode7 = 27,

        FlexiBarcode8 = 28,

        FlexiBarcode9 = 29,

        /// <summary>
        /// NoBarcode equals NonBarcode (1), while None further down is a separate code, 38, so a
        /// test for no barcode has to name which of the two it means.
        /// </summary>
        NoBarcode = NonBarcode,
        Code128 = 30,
        // Names of the SMFTP table for the layouts F2_CC_XXXX_CD and F2_CCCCCC_XXXXX_CD.
        F1F2_CC_XXXX_CD = F2_CC_XXXX_CD,
        /// <summary>
        /// These two aliases share codes 12 and 7 with F2 names, so ToString on either code may
        /// return either spelling. Note that F2_CCCCC_XXXXX_CD (7) differs from F2_CCCCC_XXXXXX_CD
        /// (8) by a single X.
        /// </summary>
        F2_CCCCC_XXXXX_CD = F2_CCCCCC_XXXXX_CD,
        // Names the DPS drivers (025-027) use.
        Ean13 = 31,
        /// <summary>
        /// Ean8 (32) and Jan8 (35) are separate codes, as are Ean13 (31) and Jan13 (34).
        /// </summary>
        Ean8 = 32,
        Itf = 33,
        Jan13 = 34,
        Jan8 = 35,
        Jan8AddOn2 = 36,
        Jan8AddOn5 = 37,
        None = 38,
        Unknown = 39,
        UpcA = 40,
        UpcAPrice = 41,
        UpcAStandard = 42,
        UpcE = 43,
        UpcEAdd = 44,
        UpcEJan = 45,
        UpcEJan8Price = 46,
        UpcEPrice = 47,
    }
}
