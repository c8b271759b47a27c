/*
 * Groups the play-list data for one device: an identifier string and three separate lists, two of
 * screen items and one of PLU items. The constructor creates every list empty. Each getter returns
 * the stored list itself, so callers fill the play list by adding to the returned reference. A
 * setter swaps in a whole new list object and can also store null there.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH;
using Synenia.Driver.YapDataInterface.DataObjects.SM_ETH.Items;

namespace PlayLists
{
    /// <summary>
    /// Reprezentuje listę PlayList
    /// </summary>
    internal class SmEthPlayList : IYapSmEth_PlayList
    {
        private List<IYapSmEth_PlayListScreenItem> _ContextScreenPlayList;

        private string _DeviceID;

        private List<IYapSmEth_PlayListScreenItem> _FullScreenPlayList;

        private List<IYapSmEth_PlayListPLUItem> _PluPlayListList;

        /// <summary>
        /// Inicjalizuje wartości poczatkowe klasy
        /// </summary>
        public SmEthPlayList()
        {
            // Every list starts empty rather than null so callers can add items at once; DeviceID
            // starts as an empty string for the same reason.
            this._ContextScreenPlayList = new List<IYapSmEth_PlayListScreenItem>();
            this._DeviceID = "";
            this._FullScreenPlayList = new List<IYapSmEth_PlayListScreenItem>();
            this._PluPlayListList = new List<IYapSmEth_PlayListPLUItem>();
        }


        /// <summary>
        /// Lista Zawartości podręcznego ekranu operatora
        /// </summary>
        public List<IYapSmEth_PlayListScreenItem> ContextScreenPlayList
        {
            get
            {
                return this._ContextScreenPlayList;
            }
            set
            {
                this._ContextScreenPlayList = value;
            }
        }


        /// <summary>
        /// Identyfikator urządzenia dalszego
        /// </summary>
        public string DeviceID
        {
            get
            {
                return this._DeviceID;
            }
            set
            {
                this._DeviceID = value;
            }
        }


        /// <summary>
        /// Lista Zawartości pełnego ekranu operatora
        /// </summary>
        public List<IYapSmEth_PlayListScreenItem> FullScreenPlayList
        {
            get
            {
                return this._FullScreenPlayList;
            }
            set
            {
                this._FullScreenPlayList = value;
            }
        }


        /// <summary>
        /// Lista elementów odnoszących się do PLU
        /// </summary>
        public List<IYapSmEth_PlayListPLUItem> PluPlayListList
        {
            get
            {
                return this._PluPlayListList;
            }
            // Replacing the list drops the previous one; a reference taken earlier still points at
            // the old list, and adding to it no longer changes this object.
            set
            {
                this._PluPlayListList = value;
            }
        }


    }
}
