namespace Synenia.Driver.YapDigiFiles.Enums
{
	/// <summary>
	/// Tag File update result
	/// </summary>
	public enum YapTagRunStateUpdateStatusTypes
	{
		Unknown,
		UpdateSuccessful = 1,
		UpdateInProgress,
		/// <summary>
		/// Codes are sparse; UpdateInProgress is 2 by implicit increment.
		/// </summary>
		UpdateFailed = 10,
		Validation = 12
		,
		/// <summary>
		/// Set by the driver when it writes a tag record: no result yet, the scale sets one after
		/// the update.
		/// </summary>
		Changed = Unknown
	}
}
