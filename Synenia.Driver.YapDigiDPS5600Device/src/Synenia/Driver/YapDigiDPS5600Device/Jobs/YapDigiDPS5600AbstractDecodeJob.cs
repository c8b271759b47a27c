/*
 * Base for DPS 5600 decode jobs. Raw bytes and streams are turned into text with CharacterEncoding
 * and passed to the string overload of ProcessJob, which derived jobs such as the CSV decoder
 * implement to build the file. The protected Get helpers let derived jobs translate device field
 * names, angles, print statuses, font sizes and barcode types into the shared Yap enums, using
 * mapper instances held by the job.
 */
using System.IO;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPS5600Device.Mappers;
using Synenia.Driver.YapDigiDPSDevice.Jobs;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiDPS5600Device.Jobs
{
    /// <summary>
    /// Template for decoding job from the device into YapDigiFiles.
    /// </summary>
    internal abstract class YapDigiDPS5600AbstractDecodeJob : YapDigiDPSAbstractDecodeJob
    {
        /// <summary>
        /// Each job gets its own mapper instances, created once with the job and reused on every
        /// call.
        /// </summary>
        private readonly Dps5600BarcodeTypeMapper _barcodeTypeMapper =
            new Dps5600BarcodeTypeMapper();
        private readonly Dps5600FontSizeMapper _fontSizeMapper =
            new Dps5600FontSizeMapper();
        private readonly Dps5600AngleMapper _angleMapper =
            new Dps5600AngleMapper();
        private readonly Dps5600FieldNameMapper _fieldNameMapper =
            new Dps5600FieldNameMapper();
        private readonly Dps5600FieldPrintStatusMapper _fieldPrintStatusMapper =
            new Dps5600FieldPrintStatusMapper();

        protected YapDigiDPS5600AbstractDecodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            // The whole byte array is decoded as one string, so a buffer holding several rows
            // reaches the string overload in a single call.
            return ProcessJob(CharacterEncoding.GetString(bytes));
        }

        public override YapDigiAbstractFile ProcessJob(Stream dataStream)
        {
            // The reader reads from the current position to the end. It is not disposed, so
            // dataStream stays open and its owner must close it.
            StreamReader reader = new StreamReader(dataStream, CharacterEncoding);
            return ProcessJob(reader.ReadToEnd());
        }

        protected YapFieldNames GetFieldName(Enums.YapDigiDPS5600FieldNames fieldName)
        {
            return _fieldNameMapper.Map(fieldName);
        }

        protected YapAngleTypes GetAngleType(Enums.YapDigiDPS5600AngleTypes angle)
        {
            return _angleMapper.Map(angle);
        }

        protected YapStatusTypes GetStatusType(int status)
        {
            return _fieldPrintStatusMapper.Map(status);
        }

        protected YapFontSizeTypes GetFontSize(Enums.YapDigiDPS5600FontSizeTypes fontSize)
        {
            return _fontSizeMapper.Map(fontSize);
        }

        protected YapBarcodeTypes GetBarcodeType(Enums.YapDigiDPS5600BarcodeTypes barcodeType)
        {
            return _barcodeTypeMapper.Map(barcodeType);
        }
    }
}
