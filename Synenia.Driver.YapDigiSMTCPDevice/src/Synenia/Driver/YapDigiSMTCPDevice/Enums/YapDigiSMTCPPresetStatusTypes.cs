namespace Synenia.Driver.YapDigiSMTCPDevice.Enums
{
	/// <summary>
	/// Preset key kinds of the SM-TCP scale, stored as one byte; the codes follow YapPresetStatusTypes.
	/// </summary>
	public enum YapDigiSMTCPPresetStatusTypes
	{
		PLUKey = 0,
		FunctionKey = 1,
		ClerkKey = 2,
		MainGroupAssign = 3,
		FlexPaymentKey = 4,
		PresetTareKey = 5,
		TraceabilityKey = 6,
		TaxKey = 7,
		FreeFormatKey = 8
	}
}
