/*
 * Maps an electronic-label data update onto a YapDigiPlu4File in a single object initializer.
 * There is no delete branch, so every field is copied on every call. Nullable numbers fall back to
 * their type's default through GetValueOrDefault, and a null commodity becomes an empty string.
 */
using Synenia.Driver.Api.Models.DataUpdate.ELabel;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile
{
    public class DataUpdatePlu4ToDigiPlu4FileConverter : IFileConverter<DataUpdatePlu4File, YapDigiPlu4File>
    {
        public YapDigiPlu4File Convert(DataUpdatePlu4File source)
        {
            // Plu4Number, UpdateElabel, TempMonitoring and Maintenance are assigned as they are,
            // with no fallback.
            return new YapDigiPlu4File
            {
                Plu4Number = source.Plu4Number,
                ElabelAddress = source.ElabelAddress.GetValueOrDefault(),
                ElabelFormat = source.ElabelFormat.GetValueOrDefault(),
                ElabelImage1 = source.ElabelImage1.GetValueOrDefault(),
                ElabelImage2 = source.ElabelImage2.GetValueOrDefault(),
                ElabelImage3 = source.ElabelImage3.GetValueOrDefault(),
                ElabelMinTemperature = source.ElabelMinTemperature.GetValueOrDefault(),
                ElabelMaxTemperature = source.ElabelMaxTemperature.GetValueOrDefault(),
                UpdateElabel = source.UpdateElabel,
                SecondPriceBase = source.SecondPriceBase.GetValueOrDefault(),
                TempMonitoring = source.TempMonitoring,
                Maintenance = source.Maintenance,
                ElabelCommodity = source.ElabelCommodity  ?? string.Empty,
            };
        }
    }
}
