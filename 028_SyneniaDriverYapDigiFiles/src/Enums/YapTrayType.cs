namespace Synenia.Driver.YapDigiFiles.Enums
{
	/// <summary>
	/// Tray type
	/// </summary>
	public enum YapTrayType
	{
		/// <summary>
		/// Standard
		/// </summary>
		Normal,
		/// <summary>
		/// Based on levels on scale
		/// </summary>
		VariableValue
	}
}
