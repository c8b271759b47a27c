/*
 * Data set holding the list of text records.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Texts
{
    public class DataUpdateTexts : DataUpdateDataSet<DataUpdateText>
    {
    }
}
