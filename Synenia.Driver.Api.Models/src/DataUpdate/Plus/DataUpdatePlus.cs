/*
 * Data set collection of DataUpdatePlu records for the Plus data set.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Plus
{
  using Synenia.Driver.Api.Models.DataUpdate;

  public class DataUpdatePlus : DataUpdateDataSet<DataUpdatePlu>
  {
  }
}
