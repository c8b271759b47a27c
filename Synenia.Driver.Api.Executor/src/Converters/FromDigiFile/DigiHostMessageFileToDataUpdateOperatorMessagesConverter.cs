namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile
{
	using Models.DataUpdate.JobBatchSchedule;

	using YapDigiFiles;

	/// <summary>
	/// Convert: YapDigiHostMessageFile <-- DataUpdateOperatorMessages
	/// </summary>
	public class DigiHostMessageFileToDataUpdateOperatorMessagesConverter : IFileConverter<YapDigiHostMessageFile, DataUpdateOperatorMessages>
	{
		/// <summary>
		/// Convert from Digi File Type YapDigiHostMessageFile to DataUpdateOperatorMessages.
		/// </summary>
		/// <param name="source">Source file type to convert.</param>
		/// <returns>Converted target.</returns>
		public DataUpdateOperatorMessages Convert(YapDigiHostMessageFile source)
		{
			// A straight copy; null message text passes through unchanged.
			return new DataUpdateOperatorMessages
			{
				MessageNumber = source.MessageNumber,
				Message = source.Message,
			};
		}
	}
}
