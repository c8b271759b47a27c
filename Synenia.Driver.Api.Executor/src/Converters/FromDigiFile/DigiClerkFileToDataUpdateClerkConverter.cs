/*
 * Builds a DataUpdateClerk from a Digi clerk record, always copying the clerk number and copying
 * the other fields only when they hold a value.
 */
namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile
{
	using Models.DataUpdate.Clerks;

	using YapDigiFiles;

	/// <summary>
	/// Convert: YapDigiClerkFile <-- DataUpdateClerk
	/// </summary>
	public class DigiClerkFileToDataUpdateClerkConverter : IFileConverter<YapDigiClerkFile, DataUpdateClerk>
	{
		/// <summary>
		/// Convert: YapDigiClerkFile <-- DataUpdateClerk
		/// </summary>
		/// <param name="source">Input value (conversion source).</param>
		/// <returns>Output value.</returns>
		public DataUpdateClerk Convert(YapDigiClerkFile source)
		{
			DataUpdateClerk target = new DataUpdateClerk();
			target.Number = source.ClerkNumber;

			if (!string.IsNullOrEmpty(source.ClerkName))
			{
				target.Name = source.ClerkName;
			}

			if (!string.IsNullOrEmpty(source.ClerkAlphanumericPassword))
			{
				target.AlphanumericPassword = source.ClerkAlphanumericPassword;
			}

			// A zero numeric password or profile counts as unset, so 0 in the file leaves the
			// target property at its default rather than writing 0.
			if (source.ClerkPassword != 0)
			{
				target.NumericPassword = source.ClerkPassword;
			}

			if (source.ClerkProfile != 0)
			{
				target.ProfilNumber = source.ClerkProfile;
			}

			return target;
		}
	}
}
