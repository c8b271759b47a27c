/*
 * Holds one device's playlist data as a device ID string and three lists: context-screen items,
 * full-screen items and PLU items. It implements the playlist interface as a plain data holder
 * with no logic of its own. The constructor sets every list to empty and the ID to an empty
 * string, so a new instance can be read without null checks. Getters return the live lists and
 * setters store the caller's list reference unchecked.
 */
namespace Playlists2
{
    using Synenia.Driver.YapDataInterface.DataObjects.Brarito;
    using Synenia.Driver.YapDataInterface.DataObjects.Brarito.Items;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    internal class BraritoPlayList : IYapLanvovo_PlayList
    {
        private List<IYapLanvovo_PlayListScreenItem> contextScreenPlayList;
        private string deviceId;
        private List<IYapLanvovo_PlayListScreenItem> fullScreenPlayList;
        private List<IYapLanvovo_PlayListPLUItem> pluPlayListList;

        /// <summary>
        /// NoInlining asks the runtime never to inline this constructor, and every property
        /// accessor below carries the same attribute.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BraritoPlayList()
        {
            contextScreenPlayList = new List<IYapLanvovo_PlayListScreenItem>();
            deviceId = "";
            fullScreenPlayList = new List<IYapLanvovo_PlayListScreenItem>();
            pluPlayListList = new List<IYapLanvovo_PlayListPLUItem>();
        }

        /// <summary>
        /// The setter keeps the given list itself rather than a copy, so later changes the caller
        /// makes to that list show up here, and assigning null is not prevented.
        /// </summary>
        public List<IYapLanvovo_PlayListScreenItem> ContextScreenPlayList { [MethodImpl(MethodImplOptions.NoInlining)] get { return contextScreenPlayList; } [MethodImpl(MethodImplOptions.NoInlining)] set { contextScreenPlayList = value; } }

        public string DeviceID { [MethodImpl(MethodImplOptions.NoInlining)] get { return deviceId; } [MethodImpl(MethodImplOptions.NoInlining)] set { deviceId = value; } }

        public List<IYapLanvovo_PlayListScreenItem> FullScreenPlayList { [MethodImpl(MethodImplOptions.NoInlining)] get { return fullScreenPlayList; } [MethodImpl(MethodImplOptions.NoInlining)] set { fullScreenPlayList = value; } }

        public List<IYapLanvovo_PlayListPLUItem> PluPlayListList { [MethodImpl(MethodImplOptions.NoInlining)] get { return pluPlayListList; } [MethodImpl(MethodImplOptions.NoInlining)] set { pluPlayListList = value; } }
    }
}
