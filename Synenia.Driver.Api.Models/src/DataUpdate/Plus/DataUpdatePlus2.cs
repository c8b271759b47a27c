/*
 * Data set collection of DataUpdatePlu2 records, which are also Plus items.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Plus
{
  using Synenia.Driver.Api.Models.DataUpdate;

  public class DataUpdatePlus2 : DataUpdateDataSet<DataUpdatePlu2>
  {
  }
}
