/*
 * Turns a Digi AI-code record into a DataUpdateApplicationIdentifier. The name text and number are
 * copied, and each AI-code field is rebuilt in file order, with its type and size passed through
 * the two private enum mappers. The identifier-level digits, preset, size, source and type are
 * then set the same way. Each mapper accepts only two values and throws NotImplementedException
 * for anything else, which aborts the whole conversion.
 */
namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile
{
	using System;

	using Models.DataUpdate.Barcodes;

	using YapDigiFiles;
	using YapDigiFiles.CustomDataTypes;
	using YapDigiFiles.CustomDataTypes.Enums;

	/// <summary>
	/// Convert: YapDigiAICodeFile <-- DataUpdateApplicationIdentifier
	/// </summary>
	public class DigiFileToDataUpdateApplicationIdentifierConverter : IFileConverter<YapDigiAICodeFile, DataUpdateApplicationIdentifier>
	{	
		/// <summary>
		/// Convert: YapDigiAICodeFile <-- DataUpdateApplicationIdentifier
		/// </summary>
		/// <param name="source">Input value (conversion source).</param>
		/// <returns>Output value.</returns>
		public DataUpdateApplicationIdentifier Convert(YapDigiAICodeFile source)
		{
			DataUpdateApplicationIdentifier target = new DataUpdateApplicationIdentifier();
			// AICodeName must be set, since its Text is read directly.
			target.Name = source.AICodeName.Text;
			target.Number = source.AICodeNumber;

			foreach (YapDigiAICodeField field in source.AICodeFields)
			{
				DataUpdateApplicationIdentifierField conversionField = new DataUpdateApplicationIdentifierField();
				conversionField.DataType = this.ConvertAICodeDataType(field.DataType);
				conversionField.DataSize = this.ConvertAICodeDataSize(field.DataSize);
				// The (byte) cast is unchecked unless the build enables overflow checking, so a
				// DataDigits of 300 would become 44; the barcode converter uses Convert.ToByte,
				// which throws instead.
				conversionField.DataDigits = (byte)field.DataDigits;
				conversionField.DataPreset = field.DataPreset;
				// The source is stored as its enum name, which the DataUpdate-to-Digi converters
				// turn back with Enum.Parse.
				conversionField.ApplicationIdentifierDataSourceCode = field.DataSource.ToString();
				target.Fields.Add(conversionField);
			}

			target.IdentifierDataDigits = source.IdentifierDataDigits;
			target.IdentifierDataPreset = source.IdentifierDataPreset;
			target.IdentifierDataSize = this.ConvertAICodeDataSize(source.IdentifierDataSize);
			target.IdentifierDataSourceCode = source.IdentifierDataSourceCode.ToString();
			target.IdentifierDataType = this.ConvertAICodeDataType(source.IdentifierDataType);

			return target;
		}

		private DataUpdateApplicationIdentifierDataType ConvertAICodeDataType(YapAICodeDataTypes source)
		{
			switch (source)
			{
				case YapAICodeDataTypes.DECIMAL:
					return DataUpdateApplicationIdentifierDataType.DECIMAL;
				case YapAICodeDataTypes.ALPHA:
					return DataUpdateApplicationIdentifierDataType.ALPHA;
				default:
					throw new NotImplementedException();
			}
		}

		private DataUpdateApplicationIdentifierDataSize ConvertAICodeDataSize(YapAICodeDataSizeTypes source)
		{
			switch (source)
			{
				case YapAICodeDataSizeTypes.CONSTANT:
					return DataUpdateApplicationIdentifierDataSize.CONSTANT;
				case YapAICodeDataSizeTypes.VARIABLE:
					return DataUpdateApplicationIdentifierDataSize.VARIABLE;
				default:
					throw new NotImplementedException();
			}
		}
	}
}
