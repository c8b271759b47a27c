/*
 * Data set holding a list of scrolling message items.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.ScrollSequences
{
    public class DataUpdateScrollingMessages : DataUpdateDataSet<DataUpdateScrollingMessage> { }
}
