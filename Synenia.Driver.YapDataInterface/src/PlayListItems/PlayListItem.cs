/*
 * Implements IYapSmEth_PlayListPLUItem as a mutable holder that pairs an HTML file name and a
 * video file name with a list of IYapSMEth_PlayListPlu entries, such as PlayListPluEntry. The
 * constructor gives every field a non-null starting value: empty strings and an empty list.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH.Items;

namespace PlayListItems
{
    internal class PlayListItem : IYapSmEth_PlayListPLUItem
    {
        private string _HtmlFile;
        private List<IYapSMEth_PlayListPlu> _PluList;
        private string _VideoFile;

        public PlayListItem()
        {
            _HtmlFile = "";
            _PluList = new List<IYapSMEth_PlayListPlu>();
            _VideoFile = "";
        }

        public string HtmlFile
        {
            get
            {
                return _HtmlFile;
            }
            set
            {
                _HtmlFile = value;
            }
        }

        /// <summary>
        /// The getter hands out the live list, so callers add entries to it directly; the setter
        /// swaps in another list without copying and also accepts null.
        /// </summary>
        public List<IYapSMEth_PlayListPlu> PluList
        {
            get
            {
                return _PluList;
            }
            set
            {
                _PluList = value;
            }
        }

        public string VideoFile
        {
            get
            {
                return _VideoFile;
            }
            set
            {
                _VideoFile = value;
            }
        }
    }
}
