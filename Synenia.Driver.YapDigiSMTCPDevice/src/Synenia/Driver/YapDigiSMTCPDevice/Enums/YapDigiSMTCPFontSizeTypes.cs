namespace Synenia.Driver.YapDigiSMTCPDevice.Enums
{
	/// <summary>
	/// Font sizes of the SM-TCP scale, stored as one byte.
	/// </summary>
	public enum YapDigiSMTCPFontSizeTypes
	{
		S1 = 0,
		S2 = 1,
		S3 = 2,
		S4 = 3,
		S5 = 4,
		M1 = 5,
		M2 = 6,
		M3 = 7,
		M4 = 8,
		M5 = 9,
		T1 = 10,
		T2 = 11,
		T3 = 12,
		T4 = 13,
		T5 = 14,
		T6 = 15,
		T7 = 16,
		T8 = 17,
		T9 = 18,
		T10 = 19
	}
}
