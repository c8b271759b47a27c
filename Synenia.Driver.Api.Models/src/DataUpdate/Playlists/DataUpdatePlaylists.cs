/*
 * A concrete, non-generic data set of playlists that adds nothing to its generic base.
 */
namespace Synenia.Driver.Api.Models.DataUpdate.Playlists
{
    public class DataUpdatePlaylists : DataUpdateDataSet<DataUpdatePlaylist>
    {
    }
}
