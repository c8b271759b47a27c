/*
 * One timed screen entry: start and end DateTime values, an integer Delay and FileNumber, and HTML
 * and video file names.
 */
using System;

namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito.Items
{
    public interface IYapLanvovo_PlayListScreenItem
    {
        DateTime EndDateTime { get; set; }
        int Delay { get; set; }
        int FileNumber { get; set; }
        string HtmlFile { get; set; }
        DateTime StartDateTime { get; set; }
        string VideoFile { get; set; }
    }
}
