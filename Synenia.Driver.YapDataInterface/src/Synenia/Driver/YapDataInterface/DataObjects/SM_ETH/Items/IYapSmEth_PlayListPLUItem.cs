/*
 * One media entry, HTML and video file names, tied to a list of IYapSMEth_PlayListPlu objects.
 */
using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.SM_ETH.Items
{
    public interface IYapSmEth_PlayListPLUItem
    {
        string HtmlFile { get; set; }
        List<IYapSMEth_PlayListPlu> PluList { get; set; }
        string VideoFile { get; set; }
    }
}
