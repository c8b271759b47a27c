/*
 * Copies a PLU4 record one-to-one into a DataUpdatePlu4File. The copied values are the PLU4
 * number, the electronic label's address, format, three images, minimum and maximum temperature
 * and update flag, plus the second price base, temperature monitoring, maintenance and commodity
 * values. Nothing is validated, renamed into other units or skipped, so whatever the source holds,
 * including zero or empty values, is passed on as it is.
 */
using Synenia.Driver.Api.Models.DataUpdate.ELabel;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile
{
    /// <summary>
    /// Конвертер из <see cref="YapDigiPlu4File"/> в <see cref="DataUpdatePlu4File"/>
    /// </summary>
    public class DigiPlu4FileToDataUpdatePlu4Converter : IFileConverter<YapDigiPlu4File, DataUpdatePlu4File>
    {
        /// <summary>
        /// Преобразовать
        /// </summary>
        /// <param name="source">Источник</param>
        /// <returns>Конвертированный файл PLU4</returns>
        public DataUpdatePlu4File Convert(YapDigiPlu4File source)
        {
            return new DataUpdatePlu4File 
            { 
                Plu4Number = source.Plu4Number,
                ElabelAddress = source.ElabelAddress,
                ElabelFormat = source.ElabelFormat,
                ElabelImage1 = source.ElabelImage1,
                ElabelImage2 = source.ElabelImage2,
                ElabelImage3 = source.ElabelImage3,
                ElabelMinTemperature = source.ElabelMinTemperature,
                ElabelMaxTemperature = source.ElabelMaxTemperature,
                UpdateElabel = source.UpdateElabel,
                SecondPriceBase = source.SecondPriceBase,
                TempMonitoring = source.TempMonitoring,
                Maintenance = source.Maintenance,
                ElabelCommodity = source.ElabelCommodity
            };
        }
    }
}
