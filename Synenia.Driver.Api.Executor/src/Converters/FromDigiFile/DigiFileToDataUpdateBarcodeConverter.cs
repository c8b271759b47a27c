/*
 * Turns a Digi barcode format record into a DataUpdateBarcode. Name and number are copied, and the
 * barcode type and format type are mapped from the same Digi enum. Each barcode field is rebuilt
 * with its status and linked AI-code number, plus copies of the AI fields of its embedded AI-code
 * file when it carries one. The AI-field mapping is written inline rather than reusing the
 * application-identifier converter, so both places must change together.
 */
namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile
{
	using System;

	using Models.DataUpdate.Barcodes;

	using YapDigiFiles;
	using YapDigiFiles.CustomDataTypes;
	using YapDigiFiles.CustomDataTypes.Enums;
	using YapDigiFiles.Enums;

	/// <summary>
	/// Convert: YapDigiBarcodeFormatFile <-- DataUpdateBarcode
	/// </summary>
	public class DigiFileToDataUpdateBarcodeConverter : IFileConverter<YapDigiBarcodeFormatFile, DataUpdateBarcode>
	{	
		/// <summary>
		/// Convert: YapDigiBarcodeFormatFile <-- DataUpdateBarcode
		/// </summary>
		/// <param name="source">Input value (conversion source).</param>
		/// <returns>Output value.</returns>
		public DataUpdateBarcode Convert(YapDigiBarcodeFormatFile source)
		{
			DataUpdateBarcode target = new DataUpdateBarcode();
			target.Name = source.BarcodeName.Text;
			target.Number = source.BarcodeNumber;

			// Only CF and GS1 are accepted as barcode type; any other value throws and no barcode
			// is returned.
			switch (source.BarcodeType)
			{
				case YapBarcodeTypes.CF:
					target.Type = DataUpdateBarcodeType.CF;
					break;
				case YapBarcodeTypes.GS1:
					target.Type = DataUpdateBarcodeType.GS1;
					break;
				default:
					throw new NotImplementedException();
			}

			// This switch has no default: a format value not listed here leaves BarcodeFormatType
			// at whatever a new DataUpdateBarcode holds, with no error.
			switch (source.BarcodeFormatType)
			{
				case YapBarcodeTypes.C128GS1LHC:
					target.BarcodeFormatType = DataUpdateBarcodeFormatType.C128GS1LHC;
					break;
				case YapBarcodeTypes.C128GS1LHCPAR:
					target.BarcodeFormatType = DataUpdateBarcodeFormatType.C128GS1LHCPAR;
					break;
				case YapBarcodeTypes.UPCA:
					target.BarcodeFormatType = DataUpdateBarcodeFormatType.UPCA;
					break;
				case YapBarcodeTypes.UPCAAD2:
					target.BarcodeFormatType = DataUpdateBarcodeFormatType.UPCAAD2;
					break;
				case YapBarcodeTypes.UPCAAD5:
					target.BarcodeFormatType = DataUpdateBarcodeFormatType.UPCAAD5;
					break;
				case YapBarcodeTypes.RSS14:
					target.BarcodeFormatType = DataUpdateBarcodeFormatType.RSS14;
					break;
				case YapBarcodeTypes.RSSL:
					target.BarcodeFormatType = DataUpdateBarcodeFormatType.RSSL;
					break;
				case YapBarcodeTypes.RSSE:
					target.BarcodeFormatType = DataUpdateBarcodeFormatType.RSSE;
					break;
				case YapBarcodeTypes.CODABAR:
					target.BarcodeFormatType = DataUpdateBarcodeFormatType.CODABAR;
					break;
				case YapBarcodeTypes.C128:
					target.BarcodeFormatType = DataUpdateBarcodeFormatType.C128;
					break;
				case YapBarcodeTypes.C2OF5:
					target.BarcodeFormatType = DataUpdateBarcodeFormatType.C2OF5;
					break;
				case YapBarcodeTypes.I2OF5:
					target.BarcodeFormatType = DataUpdateBarcodeFormatType.I2OF5;
					break;
			}
			
			foreach (YapDigiBarcodeField field in source.BarcodeFields)
			{
				DataUpdateBarcodeField conversionField = new DataUpdateBarcodeField();

				// Each field status must be CONST, ENTRY or NOENTRY; anything else throws
				// NotImplementedException.
				switch (field.StatusField)
				{
					case YapBarcodeFieldStatusTypes.CONST:
						conversionField.Status = DataUpdateBarcodeFieldStatus.CONST;
						break;
					case YapBarcodeFieldStatusTypes.ENTRY:
						conversionField.Status = DataUpdateBarcodeFieldStatus.ENTRY;
						break;
					case YapBarcodeFieldStatusTypes.NOENTRY:
						conversionField.Status = DataUpdateBarcodeFieldStatus.NOENTRY;
						break;
					default:
						throw new NotImplementedException();
				}

				// The linked AI-code number is copied even when no embedded AI-code file is
				// present.
				conversionField.ApplicationIdentifierNumber = field.AICodeLinkedNumber;

				// Only the embedded file's fields are copied, appended to the
				// ApplicationIdentifier that a new DataUpdateBarcodeField already exposes; the
				// embedded file's name, number and identifier-level settings are not carried over.
				if (field.AiCodeFile != null)
				{
					foreach (YapDigiAICodeField field2 in field.AiCodeFile.AICodeFields)
					{
						DataUpdateApplicationIdentifierField conversionResult2 = new DataUpdateApplicationIdentifierField();
	
						switch (field2.DataType)
						{
							case YapAICodeDataTypes.DECIMAL:
								conversionResult2.DataType = DataUpdateApplicationIdentifierDataType.DECIMAL;
								break;
							case YapAICodeDataTypes.ALPHA:
								conversionResult2.DataType = DataUpdateApplicationIdentifierDataType.ALPHA;
								break;
							default:
								throw new NotImplementedException();
						}
	
						switch (field2.DataSize)
						{
							case YapAICodeDataSizeTypes.CONSTANT:
								conversionResult2.DataSize = DataUpdateApplicationIdentifierDataSize.CONSTANT;
								break;
							case YapAICodeDataSizeTypes.VARIABLE:
								conversionResult2.DataSize = DataUpdateApplicationIdentifierDataSize.VARIABLE;
								break;
							default:
								throw new NotImplementedException();
						}
	
						// Convert.ToByte throws OverflowException outside 0 to 255, so a
						// DataDigits of 256 fails here, unlike the plain cast in the
						// application-identifier converter.
						conversionResult2.DataDigits = System.Convert.ToByte(field2.DataDigits);
						conversionResult2.DataPreset = field2.DataPreset;
						// Stored by enum name so the reverse converter can parse it back.
						conversionResult2.ApplicationIdentifierDataSourceCode = field2.DataSource.ToString();

						conversionField.ApplicationIdentifier.Fields.Add(conversionResult2);
					}
				}

				// Fields are added in the order the Digi file lists them.
				target.Fields.Add(conversionField);
			}

			return target;
		}
	}
}
