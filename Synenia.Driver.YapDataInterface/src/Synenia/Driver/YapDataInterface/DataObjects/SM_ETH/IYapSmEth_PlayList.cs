/*
 * SM_ETH playlist for one device, shaped like the Brarito playlist. Here, though, PLU items hold
 * IYapSMEth_PlayListPlu objects rather than plain strings.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH.Items;

namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH
{
    public interface IYapSmEth_PlayList
    {
        string DeviceID { get; set; }

        List<IYapSmEth_PlayListScreenItem> ContextScreenPlayList { get; set; }
        List<IYapSmEth_PlayListScreenItem> FullScreenPlayList { get; set; }
        List<IYapSmEth_PlayListPLUItem> PluPlayListList { get; set; }
    }
}
