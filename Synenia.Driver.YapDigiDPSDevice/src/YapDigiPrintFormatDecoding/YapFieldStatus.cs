namespace Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums
{
	/// <summary>
	/// Field states the DPS print-format decoder tests a decoded slot against. Empty is the status
	/// a field keeps when its record holds nothing (no reader set a status), so such slots are not
	/// added to the format.
	/// </summary>
	public static class YapFieldStatus
	{
		public const YapStatusTypes Empty = YapStatusTypes.NoPrint;
	}
}
