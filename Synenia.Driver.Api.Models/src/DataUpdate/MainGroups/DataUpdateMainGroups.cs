/*
 * A concrete, non-generic data set of main group items that adds nothing to its generic base.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.MainGroups
{
    public class DataUpdateMainGroups : DataUpdateDataSet<DataUpdateMainGroup>
    {
    }
}
