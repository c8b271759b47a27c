/*
 * Data set holding the list of tax rate records.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Tax
{
    public class DataUpdateTaxRates : DataUpdateDataSet<DataUpdateTaxRate>
    {
    }
}
