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
		,
		/// <summary>
		/// Scale code 0: with a tray
		/// </summary>
		Trayload = Normal,
		/// <summary>
		/// Any other scale code: without a tray
		/// </summary>
		Trayless = VariableValue
	}
}
