/*
 * Copies an electronic tag info record into the tag update model, field for field, with no
 * conversion or renaming. Names such as BateryLevel and BateryStatus are kept exactly as spelled
 * on both sides.
 */
using Synenia.Driver.Api.Models.DataUpdate.ELabel;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile;

public class DigiTagInfoFileToDataUpdateTagInfoConverter : IFileConverter<YapDigiTagInfoFile, DataUpdateTagInfoFile>
{
    public DataUpdateTagInfoFile Convert (YapDigiTagInfoFile source)
    {
        // Nothing here checks consistency between fields. HasMultiplePlu is copied independently
        // of PluNumber and the five slots PluNumber1 to PluNumber5, and each status flag, such as
        // StatusOutOfService or StatusEnableHiTouch, is passed on alone. A record whose flag
        // disagrees with its filled slots reaches the update unchanged.
        return new ()
        {
            TagId = source.TagId,
            TagName = source.TagName,
            TagType = source.TagType,
            PluNumber = source.PluNumber,
            TraceabilityNumber = source.TraceabilityNumber,
            HasMultiplePlu = source.HasMultiplePlu,
            TagFormat = source.TagFormat,
            ColorTagFormat = source.ColorTagFormat,
            DiscountTagFormat = source.DiscountTagFormat,
            ColorDiscountTagFormat = source.ColorDiscountTagFormat,
            PluNumber1 = source.PluNumber1,
            PluNumber2 = source.PluNumber2,
            PluNumber3 = source.PluNumber3,
            PluNumber4 = source.PluNumber4,
            PluNumber5 = source.PluNumber5,
            BaseStationId = source.BaseStationId,
            Sensitivity = source.Sensitivity,
            BateryLevel = source.BateryLevel,
            BateryStatus = source.BateryStatus,
            SensitivityUpperLimit = source.SensitivityUpperLimit,
            StatusOutOfService = source.StatusOutOfService,
            StatusChecksumVerification = source.StatusChecksumVerification,
            StatusEnabled = source.StatusEnabled,
            StatusEnableHiTouch = source.StatusEnableHiTouch,
            StatusHiTouchAutoInit = source.StatusHiTouchAutoInit,
        };
    }
}
