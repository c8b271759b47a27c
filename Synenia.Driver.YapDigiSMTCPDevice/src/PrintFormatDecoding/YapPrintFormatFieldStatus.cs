using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;

namespace SmtcpPrintFormatDecoding
{
	/// <summary>
	/// Field state the print-format decoder tests a decoded slot against: a field that is not
	/// printed is not important and is not added to the format.
	/// </summary>
	internal static class YapPrintFormatFieldStatus
	{
		public const YapStatusTypes NotImportant = YapStatusTypes.NoPrint;
	}
}
