/*
 * Builds a Digi barcode format file from a DataUpdateBarcode. The number is always set, and a
 * deleted barcode returns at once flagged for deletion. Otherwise name, barcode type and format
 * type are mapped, and each field, taken in Order, gets its status and linked AI-code number. When
 * the field has an application identifier, an embedded AI-code file is built inline from it.
 * Unknown enum values throw NotImplementedException, which aborts the whole conversion.
 */
namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile.Barcodes
{
	using System;
	using System.Linq;

	using Models.DataUpdate.Barcodes;

	using YapDigiFiles;
	using YapDigiFiles.CustomDataTypes;
	using YapDigiFiles.CustomDataTypes.Enums;
	using YapDigiFiles.Enums;

	/// <summary>
	/// Convert: DataUpdateBarcode -> YapDigiBarcodeFormatFile
	/// </summary>
	public class DataUpdateBarcodeToDigiBarcodeFileConverter : IFileConverter<DataUpdateBarcode, YapDigiBarcodeFormatFile>
	{	
		/// <summary>
		/// Convert form input parameter type -> output parameter type
		/// </summary>
		/// <param name="source">Input value (conversion source).</param>
		/// <returns>Output value.</returns>
		public YapDigiBarcodeFormatFile Convert(DataUpdateBarcode source)
		{
			YapDigiBarcodeFormatFile target = new YapDigiBarcodeFormatFile();
			target.BarcodeNumber = source.Number;

			// Deletion needs only the number and flag; nothing else is mapped for a deleted
			// barcode.
			if (source.IsDeleted)
			{
				target.FlagForDeleting = true;
				return target;
			}

			// The name is sent with the ExtraSmall font size, as in the AI-code converter.
			target.BarcodeName = new YapDigiDeviceString(source.Name, YapFontSizeTypes.ExtraSmall);

			switch (source.Type)
			{
				case DataUpdateBarcodeType.CF:
					target.BarcodeType = YapBarcodeTypes.CF;
					break;
				case DataUpdateBarcodeType.GS1:
					target.BarcodeType = YapBarcodeTypes.GS1;
					break;
				default:
					throw new NotImplementedException();
			}

			// The two C128 GS1 LHC formats are left out of the mapping, so for them
			// BarcodeFormatType keeps whatever a new YapDigiBarcodeFormatFile holds; any other
			// unlisted format throws.
			if (source.BarcodeFormatType != DataUpdateBarcodeFormatType.C128GS1LHC && source.BarcodeFormatType != DataUpdateBarcodeFormatType.C128GS1LHCPAR)
			{
				switch (source.BarcodeFormatType)
				{
					case DataUpdateBarcodeFormatType.UPCA:
						target.BarcodeFormatType = YapBarcodeTypes.UPCA;
						break;
					case DataUpdateBarcodeFormatType.UPCAAD2:
						target.BarcodeFormatType = YapBarcodeTypes.UPCAAD2;
						break;
					case DataUpdateBarcodeFormatType.UPCAAD5:
						target.BarcodeFormatType = YapBarcodeTypes.UPCAAD5;
						break;
					case DataUpdateBarcodeFormatType.RSS14:
						target.BarcodeFormatType = YapBarcodeTypes.RSS14;
						break;
					case DataUpdateBarcodeFormatType.RSSL:
						target.BarcodeFormatType = YapBarcodeTypes.RSSL;
						break;
					case DataUpdateBarcodeFormatType.RSSE:
						target.BarcodeFormatType = YapBarcodeTypes.RSSE;
						break;
					case DataUpdateBarcodeFormatType.CODABAR:
						target.BarcodeFormatType = YapBarcodeTypes.CODABAR;
						break;
					case DataUpdateBarcodeFormatType.C128:
						target.BarcodeFormatType = YapBarcodeTypes.C128;
						break;
					case DataUpdateBarcodeFormatType.C2OF5:
						target.BarcodeFormatType = YapBarcodeTypes.C2OF5;
						break;
					case DataUpdateBarcodeFormatType.I2OF5:
						target.BarcodeFormatType = YapBarcodeTypes.I2OF5;
						break;
					default:
						throw new NotImplementedException();
				}
			}

			// Fields are sorted by Order before they are added, so the Digi file lists them by
			// Order, not by their position in the source list.
			DataUpdateBarcodeField[] conversionSource = source.Fields.OrderBy(x => x.Order).ToArray();

			foreach (DataUpdateBarcodeField field in conversionSource)
			{
				YapDigiBarcodeField conversionResult = new YapDigiBarcodeField();
				target.BarcodeFields.Add(conversionResult);

				switch (field.Status)
				{
					case DataUpdateBarcodeFieldStatus.CONST:
						conversionResult.StatusField = YapBarcodeFieldStatusTypes.CONST;
						break;
					case DataUpdateBarcodeFieldStatus.ENTRY:
						conversionResult.StatusField = YapBarcodeFieldStatusTypes.ENTRY;
						break;
					case DataUpdateBarcodeFieldStatus.NOENTRY:
						conversionResult.StatusField = YapBarcodeFieldStatusTypes.NOENTRY;
						break;
					default:
						throw new NotImplementedException();
				}
				
				// The linked number is written even when no application identifier object is
				// attached.
				conversionResult.AICodeLinkedNumber = field.ApplicationIdentifierNumber;

				// The embedded file gets only its fields and AICode; its number, name and
				// identifier-level settings are not set here.
				if (field.ApplicationIdentifier != null)
				{
					YapDigiAICodeFile aiCodeFile = new YapDigiAICodeFile();
					conversionResult.AiCodeFile = aiCodeFile;
					DataUpdateApplicationIdentifierField[] conversionSource2 = field.ApplicationIdentifier.Fields.OrderBy(x => x.Order).ToArray();

					foreach (DataUpdateApplicationIdentifierField field2 in conversionSource2)
					{
						YapDigiAICodeField conversionResult2 = new YapDigiAICodeField();
						aiCodeFile.AICodeFields.Add(conversionResult2);

						// Same DECIMAL/ALPHA and CONSTANT/VARIABLE mapping as the AI-code
						// converter's private methods, kept inline; both must stay in step.
						switch (field2.DataType)
						{
							case DataUpdateApplicationIdentifierDataType.DECIMAL:
								conversionResult2.DataType = YapAICodeDataTypes.DECIMAL;
								break;
							case DataUpdateApplicationIdentifierDataType.ALPHA:
								conversionResult2.DataType = YapAICodeDataTypes.ALPHA;
								break;
							default:
								throw new NotImplementedException();
						}

						switch (field2.DataSize)
						{
							case DataUpdateApplicationIdentifierDataSize.CONSTANT:
								conversionResult2.DataSize = YapAICodeDataSizeTypes.CONSTANT;
								break;
							case DataUpdateApplicationIdentifierDataSize.VARIABLE:
								conversionResult2.DataSize = YapAICodeDataSizeTypes.VARIABLE;
								break;
							default:
								throw new NotImplementedException();
						}
						
						conversionResult2.DataDigits = (int)field2.DataDigits;
						conversionResult2.DataPreset = field2.DataPreset;
						// The source code is parsed back from the enum name that the
						// Digi-to-DataUpdate converters store with ToString; an unknown name
						// throws.
						conversionResult2.DataSource = (YapAICodeDataSourceTypes)Enum.Parse(typeof (YapAICodeDataSourceTypes), field2.ApplicationIdentifierDataSourceCode);
					}

					// AICode is the first field after sorting, the one with the lowest Order, so
					// an application identifier with no fields makes this index access fail.
					aiCodeFile.AICode = aiCodeFile.AICodeFields[0];
				}
			}

			return target;
		}
	}
}
