/*
 * Builds a DataUpdateCharSize from a Digi character-size record. Name, Dpi and type are copied as
 * they are. Code, font size, font type, font style and font char set are copied only when their
 * text is non-empty, so any skipped value keeps whatever a new DataUpdateCharSize holds.
 */
namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile
{
	using Models.DataUpdate.Configuration;

	using YapDigiFiles;

	/// <summary>
	/// Convert: YapDigiCharSizes <-- DataUpdateCharSize
	/// </summary>
	public class DigiCharSizeFileToDataUpdateCharSizeConverter : IFileConverter<YapDigiCharSizes, DataUpdateCharSize>
	{
		/// <summary>
		/// Convert: YapDigiCharSizes <-- DataUpdateCharSize
		/// </summary>
		/// <param name="source">Input value (conversion source).</param>
		/// <returns>Output value.</returns>
		public DataUpdateCharSize Convert(YapDigiCharSizes source)
		{
			DataUpdateCharSize target = new DataUpdateCharSize();
			target.Name = source.Name;
			target.Dpi = source.Dpi;
			target.Type = source.Type;

			// Code and FontSize are tested through their ToString text, so any value whose text is
			// non-empty is copied.
			if (!string.IsNullOrEmpty(source.Code.ToString()))
			{
				target.Code = source.Code;
			}

			if (!string.IsNullOrEmpty(source.FontSize.ToString()))
			{
				target.FontSize = source.FontSize;
			}

			if (!string.IsNullOrEmpty(source.FontType))
			{
				target.FontType = source.FontType;
			}

			if (!string.IsNullOrEmpty(source.FontStyle))
			{
				target.FontStyle = source.FontStyle;
			}

			if (!string.IsNullOrEmpty(source.FontCharSet))
			{
				target.FontCharSet = source.FontCharSet;
			}

			return target;
		}
	}
}
