namespace Synenia.Driver.YapDigiFiles.Enums
{
	/// <summary>
	/// Kind of Text Style
	/// </summary>
	public enum YapRMTextFontStyle
	{
		/// <summary>
		/// Plain
		/// </summary>
		Plain,
		/// <summary>
		/// Bold
		/// </summary>
		Bold,
		/// <summary>
		/// Italic
		/// </summary>
		Italic
	}
}
