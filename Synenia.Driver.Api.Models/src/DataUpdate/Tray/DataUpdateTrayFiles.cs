/*
 * Data set holding the list of tray records.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Tray
{
    public class DataUpdateTrayFiles : DataUpdateDataSet<DataUpdateTrayFile>
    {
    }
}
