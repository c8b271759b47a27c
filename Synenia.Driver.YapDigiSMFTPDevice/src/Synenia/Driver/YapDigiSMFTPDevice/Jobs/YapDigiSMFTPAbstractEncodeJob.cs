/*
 * Base for jobs that write a YapDigiAbstractFile out in the device's SM-FTP format. Both public
 * ProcessJob overloads run the stream overload, ProcessJob(file, Stream), into a fresh
 * MemoryStream. They then hand back its contents either as a byte array or as text decoded with
 * CharacterEncoding. The protected Get helpers turn shared Yap enum values into SM-FTP enum
 * values. The field-name helper also reports whether the field belongs to a total label.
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
    abstract class YapDigiSMFTPAbstractEncodeJob : DigiEncodeJob
    {
        /// <summary>
        /// These mapper instances belong to this job and point the opposite way from the decode
        /// job's mappers, from Yap types to SM-FTP types.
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

        protected YapDigiSMFTPAbstractEncodeJob(YapDigiAbstractDevice device) : 
            base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            var memStream = new MemoryStream();

            // The buffer is replaced with a new array, not appended to, and the index i is neither
            // read nor changed. ToArray copies everything written, whatever the stream's Position
            // is.
            ProcessJob(supportedFile, memStream);
            buffer = memStream.ToArray();

            // The stream is closed only after its contents have been copied out, so the returned
            // array stays valid.
            memStream.Close();
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref string dataString)
        {
            var memStream = new MemoryStream();
            ProcessJob(supportedFile, memStream);
            // Writing leaves Position at the end of the data, so without this rewind ReadToEnd
            // would return an empty string.
            memStream.Position = 0;
            // The text matches the written bytes only if the stream overload wrote them in this
            // same CharacterEncoding.
            var streamReader = new StreamReader(memStream, CharacterEncoding);
            dataString = streamReader.ReadToEnd();
            memStream.Close();
        }

        protected YapDigiSMFTPFontSizeTypes GetFontSize(YapFontSizeTypes fontSize)
        {
            return _fontSizeMapper.Map(fontSize);
        }

        protected YapDigiSMFTPLabelTypes GetLabelType(YapLabelTypes labelType)
        {
            return _labelTypeMapper.Map(labelType);
        }

        protected YapDigiSMFTPBarcodeFormatTypes GetBarcodeFormatType(YapBarcodeFormatTypes barcodeFormat)
        {
            return _barcodeFormatTypeMapper.Map(barcodeFormat);
        }

        protected YapDigiSMFTPQuantitySymbolTypes GetQuantitySymbolType(YapQuantitySymbolTypes quantitySymbol)
        {
            return _quantitySymbolMapper.Map(quantitySymbol);
        }

        protected YapDigiSMFTPPresetStatusTypes GetPresetStatusType(YapPresetStatusTypes presetStatus)
        {
            return _presetKeyStatusMapper.Map(presetStatus);
        }

        protected YapDigiSMFTPAngleTypes GetAngleType(YapAngleTypes angle)
        {
            return _angleMapper.Map(angle);
        }

        protected YapDigiSMFTPStatusTypes GetStatusType(YapStatusTypes status)
        {
            return _fieldPrintStatusMapper.Map(status);
        }

        protected YapDigiSMFTPFontStyleTypes GetFontStyleType(YapFontStyleTypes fontStyle)
        {
            return _fontStyleMapper.Map(fontStyle);
        }

        protected YapDigiSMFTPFieldNames GetFieldName(YapFieldNames fieldName, out bool isTotalLabel)
        {
            // An out parameter must be assigned on every path, so it gets a value before the
            // mapper runs.
            isTotalLabel = false;

            // The mapper returns a pair. Item1 is the SM-FTP field name and Item2 says whether
            // that field is a total-label field.
            var returnValue = _fieldNameMapper.Map(fieldName);

            isTotalLabel = returnValue.Item2;

            return returnValue.Item1;
        }
    }
}
