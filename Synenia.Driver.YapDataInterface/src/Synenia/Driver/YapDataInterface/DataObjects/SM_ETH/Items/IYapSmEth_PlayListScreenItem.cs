/*
 * One timed SM_ETH screen entry. It has the same members as IYapLanvovo_PlayListScreenItem,
 * declared in a different order.
 */
using System;

namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH.Items
{
    public interface IYapSmEth_PlayListScreenItem
    {
        int Delay { get; set; }
        DateTime EndDateTime { get; set; }
        int FileNumber { get; set; }
        string HtmlFile { get; set; }
        DateTime StartDateTime { get; set; }
        string VideoFile { get; set; }
    }
}
