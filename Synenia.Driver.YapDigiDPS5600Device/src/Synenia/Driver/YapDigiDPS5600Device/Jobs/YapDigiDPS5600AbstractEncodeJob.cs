/*
 * Base for DPS 5600 encode jobs. Derived jobs write a file to a Stream, and the byte-array and
 * string overloads run that writer against a MemoryStream and return what it produced. The
 * protected helpers translate shared Yap enums into device values through mappers held by the job,
 * and GetNumberFontSize picks a fixed font code string for a font size.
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
    /// Template for encoding job from the YapDigiFiles to DPS 5600 device.
    /// </summary>
    internal abstract class YapDigiDPS5600AbstractEncodeJob :
        YapDigiDPSAbstractEncodeJob
    {
        /// <summary>
        /// The mapper instances are created with the job and reused on every encode call. They are
        /// the same mapper types the decode base uses to map in the opposite direction.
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

        protected YapDigiDPS5600AbstractEncodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// ToArray copies the whole MemoryStream regardless of its position, so the buffer holds
        /// exactly what the stream writer produced. The index i is left untouched.
        /// </summary>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            MemoryStream stream = new MemoryStream();
            ProcessJob(supportedFile, stream);
            buffer = stream.ToArray();
            stream.Close();
        }

        /// <summary>
        /// Takes the same path through the stream writer, then decodes the bytes back to text with
        /// the job's CharacterEncoding, so the string holds the written row.
        /// </summary>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref string dataString)
        {
            MemoryStream stream = new MemoryStream();
            ProcessJob(supportedFile, stream);
            // The writer leaves the position at the end of the stream; without this rewind,
            // ReadToEnd would return an empty string.
            stream.Position = 0;
            StreamReader reader = new StreamReader(stream, CharacterEncoding);
            dataString = reader.ReadToEnd();
            stream.Close();
        }

        protected Enums.YapDigiDPS5600FieldNames GetFieldName(YapFieldNames fieldname)
        {
            return _fieldNameMapper.Map(fieldname);
        }

        protected string GetNumberFontSize(YapFontSizeTypes fontSize)
        {
            // Each font size maps to a fixed code string; for example, Height8_Width4_Char gives
            // "-896". Height5_Width3_Char and Height6_Width3_Char share "-895", and any size not
            // listed falls back to "-892".
            switch (fontSize)
            {
                case YapFontSizeTypes.Height2_5_Width2_Char:
                    return "-892";
                case YapFontSizeTypes.Height3_Width2_Char:
                    return "-893";
                case YapFontSizeTypes.Height3_Width3_Char:
                    return "-894";
                case YapFontSizeTypes.Height5_Width3_Char:
                    return "-895";
                case YapFontSizeTypes.Height6_Width3_Char:
                    return "-895";
                case YapFontSizeTypes.Height8_Width4_Char:
                    return "-896";
                case YapFontSizeTypes.Height10_Width5_Char:
                    return "-897";
                case YapFontSizeTypes.Height12_Width6_Char:
                    return "-898";
                case YapFontSizeTypes.Height15_Width7_Char:
                    return "-899";
                case YapFontSizeTypes.Height25_Width12_Char:
                    return "-900";
                default:
                    return "-892";
            }
        }

        protected Enums.YapDigiDPS5600AngleTypes GetAngleType(YapAngleTypes angle)
        {
            return _angleMapper.Map(angle);
        }

        /// <summary>
        /// The print status is carried as a plain integer in the device data.
        /// </summary>
        protected int GetStatusType(YapStatusTypes status)
        {
            return _fieldPrintStatusMapper.Map(status);
        }

        protected Enums.YapDigiDPS5600FontSizeTypes GetFontSize(YapFontSizeTypes fontSize)
        {
            return _fontSizeMapper.Map(fontSize);
        }

        protected Enums.YapDigiDPS5600BarcodeTypes GetBarcodeType(YapBarcodeTypes barcodeType)
        {
            return _barcodeTypeMapper.Map(barcodeType);
        }
    }
}
