/*
 * Wraps a playlist log file as a plain list of its log entries.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty.Items;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty
{
    public interface IYapNETRTPlayListLogFile
    {
        List<IYapNetRTPlayListItemLogFileItem> Items { get; set; }
    }
}
