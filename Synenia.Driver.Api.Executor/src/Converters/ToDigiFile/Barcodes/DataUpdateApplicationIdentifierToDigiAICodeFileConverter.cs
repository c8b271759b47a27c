/*
 * Builds a Digi AI-code file from a DataUpdateApplicationIdentifier. The number is always set, and
 * a deleted identifier returns at once as a stub flagged for deletion. Otherwise the name is
 * wrapped as an ExtraSmall device string, the fields are sorted by Order and mapped one by one,
 * and the identifier-level digits, preset, size and type are copied. The two private mappers
 * mirror those of the Digi-to-DataUpdate converter in reverse.
 */
namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile.Barcodes
{
	using System;
	using System.Linq;

	using Models.DataUpdate.Barcodes;

	using YapDigiFiles;
	using YapDigiFiles.CustomDataTypes;
	using YapDigiFiles.CustomDataTypes.Enums;

	/// <summary>
	/// Convert: DataUpdateApplicationIdentifier -> YapDigiAICodeFile
	/// </summary>
	public class DataUpdateApplicationIdentifierToDigiAICodeFileConverter : IFileConverter<DataUpdateApplicationIdentifier, YapDigiAICodeFile>
	{	
		/// <summary>
		/// Convert form input parameter type -> output parameter type
		/// </summary>
		/// <param name="source">Input value (conversion source).</param>
		/// <returns>Output value.</returns>
		public YapDigiAICodeFile Convert(DataUpdateApplicationIdentifier source)
		{
			YapDigiAICodeFile target = new YapDigiAICodeFile();
			target.AICodeNumber = source.Number;

			// A deleted identifier needs only its number and the delete flag, so name and fields
			// stay empty in the returned file.
			if (source.IsDeleted)
			{
				target.FlagForDeleting = true;
				return target;
			}

			target.AICodeName = new YapDigiDeviceString(source.Name, YapFontSizeTypes.ExtraSmall);

			// OrderBy is a stable sort, so fields with Orders 2, 1, 2 come out as the 1 followed
			// by the two 2s in their original order.
			DataUpdateApplicationIdentifierField[] conversionSource = source.Fields.OrderBy(x => x.Order).ToArray();

			foreach (DataUpdateApplicationIdentifierField field in conversionSource)
			{
				YapDigiAICodeField conversionResult = new YapDigiAICodeField();
				target.AICodeFields.Add(conversionResult);

				conversionResult.DataType = this.ConvertAICodeDataType(field.DataType);
				conversionResult.DataSize = this.ConvertAICodeDataSize(field.DataSize);
				conversionResult.DataDigits = (int)field.DataDigits;
				conversionResult.DataPreset = field.DataPreset;
				// Enum.Parse matches the enum name case-sensitively or a numeric string; an
				// unknown name throws ArgumentException and a null code throws
				// ArgumentNullException.
				conversionResult.DataSource = (YapAICodeDataSourceTypes)Enum.Parse(typeof (YapAICodeDataSourceTypes), field.ApplicationIdentifierDataSourceCode);
			}

			target.IdentifierDataDigits = source.IdentifierDataDigits;
			target.IdentifierDataPreset = source.IdentifierDataPreset;
			target.IdentifierDataSize = this.ConvertAICodeDataSize(source.IdentifierDataSize);
			target.IdentifierDataType = this.ConvertAICodeDataType(source.IdentifierDataType);

			return target;
		}
		
		private YapAICodeDataTypes ConvertAICodeDataType(DataUpdateApplicationIdentifierDataType source)
		{
			switch (source)
			{
				case DataUpdateApplicationIdentifierDataType.DECIMAL:
					return YapAICodeDataTypes.DECIMAL;
				case DataUpdateApplicationIdentifierDataType.ALPHA:
					return YapAICodeDataTypes.ALPHA;
				default:
					throw new NotImplementedException();
			}
		}

		private YapAICodeDataSizeTypes ConvertAICodeDataSize(DataUpdateApplicationIdentifierDataSize source)
		{
			switch (source)
			{
				case DataUpdateApplicationIdentifierDataSize.CONSTANT:
					return YapAICodeDataSizeTypes.CONSTANT;
				case DataUpdateApplicationIdentifierDataSize.VARIABLE:
					return YapAICodeDataSizeTypes.VARIABLE;
				default:
					throw new NotImplementedException();
			}
		}
	}
}
