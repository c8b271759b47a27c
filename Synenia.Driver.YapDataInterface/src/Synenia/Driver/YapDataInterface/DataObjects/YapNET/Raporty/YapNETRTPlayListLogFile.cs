/*
 * Wraps one list of play-list log items, created empty, which callers fill, read or swap through
 * Items.
 */
using System.Collections.Generic;

using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty.Items;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty
{
    public class YapNETRTPlayListLogFile : IYapNETRTPlayListLogFile
    {
        #region Interface

        private List<IYapNetRTPlayListItemLogFileItem> items = new List<IYapNetRTPlayListItemLogFileItem>();
        public List<IYapNetRTPlayListItemLogFileItem> Items
        {
            get { return items; }
            // Stores the reference as given, with no copy or null check.
            set { items = value; }
        }

        #endregion
    }
}
