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
	}
}
