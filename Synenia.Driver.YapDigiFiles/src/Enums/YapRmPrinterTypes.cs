namespace Synenia.Driver.YapDigiFiles.Enums
{
	/// <summary>
	/// Printer Type
	/// </summary>
	public enum YapRmPrinterTypes
	{
		/// <summary>
		/// Do not use generic printer
		/// </summary>
		LabelPrinter,
		/// <summary>
		/// Yet to be supported
		/// </summary>
		OtherPrinter,
		/// <summary>
		/// Use generic printer
		/// </summary>
		ReceiptPrinter
	}
}
