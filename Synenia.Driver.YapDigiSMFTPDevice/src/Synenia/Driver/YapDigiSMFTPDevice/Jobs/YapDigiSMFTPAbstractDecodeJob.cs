/*
 * Base for jobs that parse device SM-FTP text into a YapDigiAbstractFile. Byte arrays and streams
 * are first turned into one string with the job's CharacterEncoding, and that string goes to the
 * string overload of ProcessJob, which does the parsing. Each instance owns a set of mappers. The
 * protected Get helpers wrap those mappers so that parsing code can turn device enum values into
 * the shared Yap enum types without touching a mapper directly.
 */
using System.IO;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Mappers;

namespace Synenia.Driver.YapDigiSMFTPDevice.Jobs
{
    abstract class YapDigiSMFTPAbstractDecodeJob : DigiDecodeJob
    {
        /// <summary>
        /// Each job builds its own mapper instances when it is constructed. Subclasses reach them
        /// only through the Get helpers below.
        /// </summary>
        readonly SmFtpBarcodeFormatTypeMapper _barcodeFormatTypeMapper = new SmFtpBarcodeFormatTypeMapper();
        readonly SmFtpAngleMapper _angleMapper = new SmFtpAngleMapper();
        readonly SmFtpFontSizeMapper _fontSizeMapper = new SmFtpFontSizeMapper();
        readonly SmFtpFontStyleMapper _fontStyleMapper = new SmFtpFontStyleMapper();
        readonly SmFtpFieldPrintStatusMapper _fieldPrintStatusMapper = new SmFtpFieldPrintStatusMapper();
        readonly SmFtpQuantitySymbolMapper _quantitySymbolMapper = new SmFtpQuantitySymbolMapper();
        readonly SmFtpPresetKeyStatusMapper _presetKeyStatusMapper = new SmFtpPresetKeyStatusMapper();
        readonly SmFtpLabelTypeMapper _labelTypeMapper = new SmFtpLabelTypeMapper();
        readonly SmFtpFieldNameMapper _fieldNameMapper = new SmFtpFieldNameMapper();
        
        protected YapDigiSMFTPAbstractDecodeJob(YapDigiAbstractDevice device) : 
            base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            // The whole array is decoded in one pass before any parsing begins. If
            // CharacterEncoding does not match what the device sent, non-ASCII characters reach
            // the parser already garbled.
            return ProcessJob(CharacterEncoding.GetString(bytes));
        }

        public override YapDigiAbstractFile ProcessJob(Stream dataStream)
        {
            // ReadToEnd reads from the stream's current position, not from its start. The reader
            // is never disposed, so the stream stays open for the caller.
            var streamReader = new StreamReader(dataStream, CharacterEncoding);

            return ProcessJob(streamReader.ReadToEnd());
        }

        protected YapFontSizeTypes GetFontSize(YapDigiSMFTPFontSizeTypes fontSize)
        {
            return _fontSizeMapper.Map(fontSize);
        }

        protected YapLabelTypes GetLabelType(YapDigiSMFTPLabelTypes labelType)
        {
            return _labelTypeMapper.Map(labelType);
        }

        protected YapBarcodeFormatTypes GetBarcodeFormatType(YapDigiSMFTPBarcodeFormatTypes barcodeFormat)
        {
            return _barcodeFormatTypeMapper.Map(barcodeFormat);
        }

        protected YapQuantitySymbolTypes GetQuantitySymbolType(YapDigiSMFTPQuantitySymbolTypes quantitySymbol)
        {
            return _quantitySymbolMapper.Map(quantitySymbol);
        }

        protected YapPresetStatusTypes GetPresetStatusType(YapDigiSMFTPPresetStatusTypes presetStatus)
        {
            return _presetKeyStatusMapper.Map(presetStatus);
        }

        protected YapAngleTypes GetAngleType(YapDigiSMFTPAngleTypes angle)
        {
            return _angleMapper.Map(angle);
        }

        protected YapStatusTypes GetStatusType(YapDigiSMFTPStatusTypes status)
        {
            return _fieldPrintStatusMapper.Map(status);
        }

        protected YapFontStyleTypes GetFontStyleType(YapDigiSMFTPFontStyleTypes fontStyle)
        {
            return _fontStyleMapper.Map(fontStyle);
        }

        /// <summary>
        /// The field name alone may not be enough, so the total-label flag is passed along. The
        /// same device field name can then map to different Yap field names on total labels and
        /// ordinary labels.
        /// </summary>
        protected YapFieldNames GetFieldName(YapDigiSMFTPFieldNames fieldName, bool isTotalLabel)
        {
            return _fieldNameMapper.Map(fieldName, isTotalLabel);
        }
    }
}
