namespace Synenia.Driver.YapDigiFiles.Enums
{
	/// <summary>
	/// Printer Dots
	/// </summary>
	public enum YapRmPrintDotsTypes
	{
		/// <summary>
		/// 8 Dots/mm
		/// </summary>
		Dots_8,
		/// <summary>
		/// 12 Dots/mm
		/// </summary>
		Dots_12
		,
		Dpi203 = Dots_8,
		Dpi300 = Dots_12
	}
}
