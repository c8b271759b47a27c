/*
 * One media entry, an HTML file name and a video file name, tied to a list of PLU codes held as
 * strings.
 */
using System.Collections.Generic;

namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito.Items
{
    public interface IYapLanvovo_PlayListPLUItem
    {
        string HtmlFile { get; set; }
        List<string> PluList { get; set; }
        string VideoFile { get; set; }
    }
}
