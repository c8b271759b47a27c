/*
 * Data set holding the list of storage temperature records.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.StorageTemperatures
{
    public class DataUpdateStorageTemperatures : DataUpdateDataSet<DataUpdateStorageTemperature>
    {
    }
}
