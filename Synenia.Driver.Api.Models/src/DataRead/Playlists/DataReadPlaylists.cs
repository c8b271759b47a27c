using System.Xml.Serialization;

namespace Synenia.Driver.Api.Models.DataRead.Playlists
{
    /// <summary>
    /// Display setting
    /// </summary>
    public class DataReadPlaylists : DataReadDataSet
    {
    }
}
