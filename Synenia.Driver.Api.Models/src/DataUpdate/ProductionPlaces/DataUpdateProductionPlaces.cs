/*
 * Data set collection of DataUpdateProductionPlace records.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.ProductionPlaces
{
  using Synenia.Driver.Api.Models.DataUpdate;

  public class DataUpdateProductionPlaces : DataUpdateDataSet<DataUpdateProductionPlace>
  {
  }
}
