/*
 * Turns raw SMFTP input, given as bytes or as a stream, into text in the device's configured
 * character encoding and hands it to the string overload of ProcessJob. Both inputs therefore
 * reach the same string-based decoding. It also gives derived decode jobs one-line helpers that
 * translate SMFTP enum values into the driver-neutral Yap enums through the shared dictionary
 * mappers, which the encode base uses in the other direction.
 */
using System.Text;
using System.IO;
using Synenia;
using Synenia.Driver;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Dictionaries;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;

namespace SmftpDecoding {
	internal abstract class SmftpDecodeJobBase : YapDigiAbstractDecodeJob {
		#region Construct

		public SmftpDecodeJobBase(YapDigiAbstractDevice device) : base(device) {
		}

		#endregion

		public override YapDigiAbstractFile ProcessJob(byte[] input) {
			// EncodingCharacters is cast to int and used as a code page number; unlike the stream
			// overload below, GetString does not look for a byte order mark.
			return ProcessJob(Encoding.GetEncoding((int)Device.EncodingCharacters).GetString(input));
		}

		public override YapDigiAbstractFile ProcessJob(Stream input) {
			// This StreamReader constructor detects a byte order mark, so a stream that starts
			// with one is read in that encoding rather than the device one; reading begins at the
			// stream's current position.
			StreamReader input1 = new StreamReader(input, Encoding.GetEncoding((int)Device.EncodingCharacters));
			return ProcessJob(input1.ReadToEnd());
		}

		protected YapFontSizeTypes MapFontSize(YapDigiSMFTPFontSizeTypes type) {
			return YapFontSizeTypesDictionaryMapper.Map(type);
		}

		protected YapLabelTypes MapLabelType(YapDigiSMFTPLabelTypes type) {
			return YapLabelTypesDictionaryMapper.Map(type);
		}

		protected YapBarcodeFormatTypes MapBarcodeFormat(YapDigiSMFTPBarcodeFormatTypes type) {
			return YapBarcodeFormatTypesDictionaryMapper.Map(type);
		}

		protected YapQuantitySymbolTypes MapQuantitySymbol(YapDigiSMFTPQuantitySymbolTypes type) {
			return YapQuantitySymbolTypesDictionaryMapper.Map(type);
		}

		protected YapPresetStatusTypes MapPresetStatus(YapDigiSMFTPPresetStatusTypes type) {
			return YapPresetStatusTypesDictionaryMapper.Map(type);
		}

		protected YapAngleTypes MapAngleType(YapDigiSMFTPAngleTypes type)
		{
			return YapAngleTypesDictionaryMapper.Map(type);
		}

		protected YapStatusTypes MapStatusType(YapDigiSMFTPStatusTypes type)
		{
			return YapStatusTypesDictionaryMapper.Map(type);
		}

		protected YapFontStyleTypes MapFontStyle(YapDigiSMFTPFontStyleTypes type)
		{
			return YapFontStyleTypesDictionaryMapper.Map(type);
		}

		/// <summary>
		/// The flag taken here is the one ToSmftpFieldName hands back when encoding, so callers
		/// keep the SMFTP field and its flag together in both directions.
		/// </summary>
		protected YapFieldNames MapFieldName(YapDigiSMFTPFieldNames type, bool variable)
		{
			return YapFieldNamesDictionaryMapper.Map(type, variable);
		}

	}
}
