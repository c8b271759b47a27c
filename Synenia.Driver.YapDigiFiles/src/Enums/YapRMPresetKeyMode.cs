namespace Synenia.Driver.YapDigiFiles.Enums
{
	/// <summary>
	/// Key Programming: Key Mode
	/// </summary>
	public enum YapRMPresetKeyMode
	{
		/// <summary>
		/// Reserved Area
		/// </summary>
		ReserverdArea,
		/// <summary>
		/// PLU Preset Key Area (1)
		/// </summary>
		PluPresetArea,
		/// <summary>
		/// Main Group from Main Dept. Key
		/// (PLU from Main Group) Area (2)
		/// </summary>
		MainGroupFromDepartmentOrPluFromMainGroupArea,
		/// <summary>
		/// Clerk Manual Key Area (3)
		/// </summary>
		ClerkManualArea,
		/// <summary>
		/// Clerk Pre-pack Key Area (4)
		/// </summary>
		ClerkPrePackArea,
		/// <summary>
		/// Function Key Area (5)
		/// </summary>
		FunctionArea,
		/// <summary>
		/// Customer display tag
		/// (Reserved) (6)
		/// </summary>
		CustomerDisplayReserverdArea,
		/// <summary>
		/// PLU Detail Key Area (7)
		/// </summary>
		PluDetailArea,
		/// <summary>
		/// Subtotal Function Key Area (9)
		/// </summary>
		SubtotalFunctionArea = 9
	}
}
