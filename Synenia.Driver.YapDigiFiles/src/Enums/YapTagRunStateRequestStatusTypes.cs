namespace Synenia.Driver.YapDigiFiles.Enums
{
	/// <summary>
	/// Tag file request flags
	/// </summary>
	public enum YapTagRunStateRequestStatusTypes
	{
		Unknown,
		RequestUpdate = 1,
		/// <summary>
		/// Values jump from 1 to 21, so they are not sequential.
		/// </summary>
		RequestAbort = 21
		,
		/// <summary>
		/// Set by the driver when it writes a tag record: the tag is to be updated.
		/// </summary>
		Requesting = RequestUpdate
	}
}
