/*
 * Data set collection of DataUpdateScrollSequence records.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.ScrollSequences
{
  using Synenia.Driver.Api.Models.DataUpdate;

  public class DataUpdateScrollSequences : DataUpdateDataSet<DataUpdateScrollSequence>
  {
  }
}
