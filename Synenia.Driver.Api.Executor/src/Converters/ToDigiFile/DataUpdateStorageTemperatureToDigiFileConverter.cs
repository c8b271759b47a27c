/*
 * Turns one storage temperature update into the device's storage temperature file, keyed by its
 * number cast to a byte. A deleted entry yields a file that carries only that number and the
 * delete flag, and a live entry has its lines converted into the temperature names.
 */
using Synenia.Driver.Api.Extensions;
using Synenia.Driver.Api.Models.DataUpdate.StorageTemperatures;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile
{
    public class DataUpdateStorageTemperatureToDigiFileConverter : IFileConverter<DataUpdateStorageTemperature, YapDigiStorageTemperatureFile>
    {
        public YapDigiStorageTemperatureFile Convert(DataUpdateStorageTemperature source)
        {
            var f = new YapDigiStorageTemperatureFile {
                TemperatureNumber = (byte)source.Number
            };

            if (source.IsDeleted)
            {
                f.FlagForDeleting = true;
                return f;
            }
            
            f.TemperatureNames = source.Lines.ToDigiString();
            return f;
        }
    }
}
