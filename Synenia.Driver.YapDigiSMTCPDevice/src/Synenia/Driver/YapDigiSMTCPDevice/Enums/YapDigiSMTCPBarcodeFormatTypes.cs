namespace Synenia.Driver.YapDigiSMTCPDevice.Enums
{
	/// <summary>
	/// Barcode formats of the SM-TCP scale, stored as one byte; the codes follow YapBarcodeFormatTypes.
	/// </summary>
	public enum YapDigiSMTCPBarcodeFormatTypes
	{
		Default = 0,
		NonBarcode1 = 1,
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
		NonBarcode2 = 30
	}
}
