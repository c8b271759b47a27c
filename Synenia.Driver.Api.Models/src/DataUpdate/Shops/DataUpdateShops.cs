/*
 * Data set holding the list of shop records.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Shops
{
    public class DataUpdateShops : DataUpdateDataSet<DataUpdateShop>
    {
    }
}
