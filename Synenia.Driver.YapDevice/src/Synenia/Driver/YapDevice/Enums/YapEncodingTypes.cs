namespace Synenia.Driver.YapDevice.Enums
{
	/// <summary>
	/// Text encodings of the devices. Each value is the code page number, which
	/// BaseDevice.CharacterEncoding passes to Encoding.GetEncoding.
	/// </summary>
	public enum YapEncodingTypes
	{
		CP852 = 852,
		Cp852 = CP852,
		IBM852 = CP852,
		Ibm852 = CP852,
		PC852_EasternEurope_Latin2 = CP852,
		WindowsLatin2 = 1250,
		CentralEurpean = WindowsLatin2,
		UTF_8 = 65001
	}
}
