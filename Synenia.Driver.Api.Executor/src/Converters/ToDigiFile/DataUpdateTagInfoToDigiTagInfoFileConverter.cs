/*
 * Copies one tag info update into the device's tag info file, field by field, in a single object
 * initializer. When they are absent, the nullable traceability number, the four tag formats and
 * PluNumber1 to PluNumber5 become their type's default, and a null tag name becomes an empty
 * string. There is no deleted branch, so every call copies all fields.
 */
using System;
using Synenia.Driver.Api.Extensions;
using Synenia.Driver.Api.Models.DataUpdate.ELabel;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile
{
    public class DataUpdateTagInfoToDigiTagInfoFileConverter : IFileConverter<DataUpdateTagInfoFile, YapDigiTagInfoFile>
    {
        /// <summary>
        /// BaseStationId, the battery values and the status flags are copied without
        /// GetValueOrDefault, so each source type must be assignable to the matching file property.
        /// A new field needs only one more assignment in this initializer.
        /// </summary>
        public YapDigiTagInfoFile Convert(DataUpdateTagInfoFile source) => new YapDigiTagInfoFile()
        {
            TagId = source.TagId,
            TagName = source.TagName ?? string.Empty,
            TagType = source.TagType,
            PluNumber = source.PluNumber,
            TraceabilityNumber = source.TraceabilityNumber.GetValueOrDefault(),
            HasMultiplePlu = source.HasMultiplePlu,
            TagFormat = source.TagFormat.GetValueOrDefault(),
            ColorTagFormat = source.ColorTagFormat.GetValueOrDefault(),
            DiscountTagFormat = source.DiscountTagFormat.GetValueOrDefault(),
            ColorDiscountTagFormat = source.ColorDiscountTagFormat.GetValueOrDefault(),
            PluNumber1 = source.PluNumber1.GetValueOrDefault(),
            PluNumber2 = source.PluNumber2.GetValueOrDefault(), 
            PluNumber3 = source.PluNumber3.GetValueOrDefault(), 
            PluNumber4 = source.PluNumber4.GetValueOrDefault(), 
            PluNumber5 = source.PluNumber5.GetValueOrDefault(), 
            BaseStationId = source.BaseStationId,
            Sensitivity = source.Sensitivity,
            BateryLevel = source.BateryLevel,
            BateryStatus = source.BateryStatus,
            SensitivityUpperLimit = source.SensitivityUpperLimit,
            StatusOutOfService = source.StatusOutOfService,
            StatusChecksumVerification = source.StatusChecksumVerification,
            StatusEnabled = source.StatusEnabled,
            StatusEnableHiTouch = source.StatusEnableHiTouch,
            StatusHiTouchAutoInit = source.StatusHiTouchAutoInit
        };
    }
}
