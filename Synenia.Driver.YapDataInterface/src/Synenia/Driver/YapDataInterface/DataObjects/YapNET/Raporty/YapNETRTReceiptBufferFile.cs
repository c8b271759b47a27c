/*
 * Wraps one list of receipt buffer items, created empty, which callers fill, read or swap through
 * Items.
 */
using System.Collections.Generic;

using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty.Items;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Raporty
{
    public class YapNETRTReceiptBufferFile : IYapNETRTReceiptBufferFile 
    {
        #region Interface

        private List<IYapNetRTReceiptBufferFileItem> items = new List<IYapNetRTReceiptBufferFileItem>();
        public List<IYapNetRTReceiptBufferFileItem> Items
        {
            get { return items; }
            // Assigning null is stored as is, so later reads of Items return null.
            set { items = value; }
        }

        #endregion
    }
}
