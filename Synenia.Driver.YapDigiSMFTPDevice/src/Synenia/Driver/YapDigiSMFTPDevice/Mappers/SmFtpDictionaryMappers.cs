using System;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Dictionaries;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Mappers
{
    /// <summary>
    /// Instance mappers of the job bases; each hands over to its static twin in Dictionaries.
    /// </summary>
    public class SmFtpAngleMapper
    {
        /// <summary>
        /// The argument's enum type picks the overload, so the same method name converts in either
        /// direction.
        /// </summary>
        public YapAngleTypes Map(YapDigiSMFTPAngleTypes value) => YapAngleTypesDictionaryMapper.Map(value);
        public YapDigiSMFTPAngleTypes Map(YapAngleTypes value) => YapAngleTypesDictionaryMapper.Map(value);
    }

    public class SmFtpBarcodeFormatTypeMapper
    {
        public YapBarcodeFormatTypes Map(YapDigiSMFTPBarcodeFormatTypes value) => YapBarcodeFormatTypesDictionaryMapper.Map(value);
        public YapDigiSMFTPBarcodeFormatTypes Map(YapBarcodeFormatTypes value) => YapBarcodeFormatTypesDictionaryMapper.Map(value);
    }

    public class SmFtpFontSizeMapper
    {
        public YapFontSizeTypes Map(YapDigiSMFTPFontSizeTypes value) => YapFontSizeTypesDictionaryMapper.Map(value);
        public YapDigiSMFTPFontSizeTypes Map(YapFontSizeTypes value) => YapFontSizeTypesDictionaryMapper.Map(value);
    }

    public class SmFtpFontStyleMapper
    {
        public YapFontStyleTypes Map(YapDigiSMFTPFontStyleTypes value) => YapFontStyleTypesDictionaryMapper.Map(value);
        public YapDigiSMFTPFontStyleTypes Map(YapFontStyleTypes value) => YapFontStyleTypesDictionaryMapper.Map(value);
    }

    public class SmFtpFieldPrintStatusMapper
    {
        public YapStatusTypes Map(YapDigiSMFTPStatusTypes value) => YapStatusTypesDictionaryMapper.Map(value);
        public YapDigiSMFTPStatusTypes Map(YapStatusTypes value) => YapStatusTypesDictionaryMapper.Map(value);
    }

    public class SmFtpLabelTypeMapper
    {
        public YapLabelTypes Map(YapDigiSMFTPLabelTypes value) => YapLabelTypesDictionaryMapper.Map(value);
        public YapDigiSMFTPLabelTypes Map(YapLabelTypes value) => YapLabelTypesDictionaryMapper.Map(value);
    }

    public class SmFtpFieldNameMapper
    {
        /// <summary>
        /// The SMFTP field name alone does not decide the result; the total-label flag is needed as
        /// well. The reverse map returns that flag alongside the name, so a round trip can carry it
        /// back.
        /// </summary>
        public YapFieldNames Map(YapDigiSMFTPFieldNames value, bool isTotalLabel) => YapFieldNamesDictionaryMapper.Map(value, isTotalLabel);
        public Tuple<YapDigiSMFTPFieldNames, bool> Map(YapFieldNames value) => YapFieldNamesDictionaryMapper.Map(value);
    }
}
