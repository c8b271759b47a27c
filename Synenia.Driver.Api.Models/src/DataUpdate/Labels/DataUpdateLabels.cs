/*
 * Collection type that carries DataUpdateLabel items as one data set.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Labels
{
    public class DataUpdateLabels : DataUpdateDataSet<DataUpdateLabel>
    {
    }
}
