namespace Synenia.Driver.YapDigiFiles.Enums
{
	/// <summary>
	/// Kind of Text Alignment
	/// </summary>
	public enum YapRMTextAlign
	{
		/// <summary>
		/// Center Align
		/// </summary>
		Center,
		/// <summary>
		/// Left Align
		/// </summary>
		Left = 2,
		/// <summary>
		/// Right Align
		/// </summary>
		Right = 4
	}
}
