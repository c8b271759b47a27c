/*
 * Playlist for one device, identified by DeviceID. It is split into context-screen and full-screen
 * lists of timed screen items, plus a list of items that tie media files to PLU codes.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito.Items;

namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito
{
    public interface IYapLanvovo_PlayList
    {
        string DeviceID { get; set; }

        List<IYapLanvovo_PlayListScreenItem> ContextScreenPlayList { get; set; }
        List<IYapLanvovo_PlayListScreenItem> FullScreenPlayList { get; set; }
        List<IYapLanvovo_PlayListPLUItem> PluPlayListList { get; set; }
    }
}
