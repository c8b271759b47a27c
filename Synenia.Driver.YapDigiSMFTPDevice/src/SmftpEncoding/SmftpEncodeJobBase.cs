/*
 * Serializes a driver file to SMFTP output by running the stream-based ProcessJob into an
 * in-memory buffer, then returns that buffer either as bytes or as text decoded with the device's
 * character encoding. The stream overload is supplied by derived jobs, as TraceabilityEncodeJob
 * does. Those jobs use the ToSmftp helpers to turn driver-neutral Yap enums into SMFTP values
 * through the same dictionary mappers the decode base uses.
 */
using System;
using System.Text;
using Synenia;
using Synenia.Driver;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiSMFTPDevice.Dictionaries;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using System.IO;

namespace SmftpEncoding {

	internal abstract class SmftpEncodeJobBase : YapDigiAbstractEncodeJob {
		#region Construct

		public SmftpEncodeJobBase(YapDigiAbstractDevice device) : base(device) {
		}

		#endregion

		public override void ProcessJob(YapDigiAbstractFile file, ref byte[] data, ref int length) {
			MemoryStream output1 = new MemoryStream();
			ProcessJob(file, output1);
			// ToArray copies every byte written regardless of the current Position, so no rewind
			// is needed here, unlike in the string overload.
			data = output1.ToArray();
			output1.Close();
		}

		public override void ProcessJob(YapDigiAbstractFile file, ref string data) {
			MemoryStream output1 = new MemoryStream();
			ProcessJob(file, output1);
			// Writing leaves Position at the end of the buffer; without this rewind ReadToEnd
			// would return an empty string.
			output1.Position = 0;

			// Decoding with the device encoding reverses the encoding the stream overload wrote
			// with, and this reader also consumes a byte order mark if the writer emitted one.
			StreamReader input1 = new StreamReader(output1, Encoding.GetEncoding((int)Device.EncodingCharacters));
			data = input1.ReadToEnd();
			output1.Close();
		}

		protected YapDigiSMFTPFontSizeTypes ToSmftpFontSize(YapFontSizeTypes type) {
			return YapFontSizeTypesDictionaryMapper.Map(type);
		}

		protected YapDigiSMFTPLabelTypes ToSmftpLabelType(YapLabelTypes type) {
			return YapLabelTypesDictionaryMapper.Map(type);
		}

		protected YapDigiSMFTPBarcodeFormatTypes ToSmftpBarcodeFormat(YapBarcodeFormatTypes type) {
			return YapBarcodeFormatTypesDictionaryMapper.Map(type);
		}

		protected YapDigiSMFTPQuantitySymbolTypes ToSmftpQuantitySymbol(YapQuantitySymbolTypes type) {
			return YapQuantitySymbolTypesDictionaryMapper.Map(type);
		}

		protected YapDigiSMFTPPresetStatusTypes ToSmftpPresetStatus(YapPresetStatusTypes type) {
			return YapPresetStatusTypesDictionaryMapper.Map(type);
		}

		protected YapDigiSMFTPAngleTypes ToSmftpAngleType(YapAngleTypes type)
		{
			return YapAngleTypesDictionaryMapper.Map(type);
		}

		protected YapDigiSMFTPStatusTypes ToSmftpStatusType(YapStatusTypes type)
		{
			return YapStatusTypesDictionaryMapper.Map(type);
		}

		protected YapDigiSMFTPFontStyleTypes ToSmftpFontStyle(YapFontStyleTypes type)
		{
			return YapFontStyleTypesDictionaryMapper.Map(type);
		}

		protected YapDigiSMFTPFieldNames ToSmftpFieldName(YapFieldNames type, out bool variable)
		{
			variable = false;
			// The mapper returns the SMFTP field as Item1 and a flag as Item2, which are split
			// into the return value and the out parameter; MapFieldName in the decode base takes
			// the same flag as input.
			System.Tuple<YapDigiSMFTPFieldNames, bool> type1 = YapFieldNamesDictionaryMapper.Map(type);
			variable = type1.Item2;
			return type1.Item1;
		}

	}
}
