/*
 * Holds one PLU playlist entry, made of an HTML file name, a video file name and a list of PLU
 * strings. The constructor leaves both names empty and the list empty but not null. PluList
 * returns the live list, so callers can add strings to it directly. The setters store whatever
 * value they are given, including null.
 */
namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito.Items
{
    using Synenia.Driver.YapDataInterface.DataObjects.Brarito;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;

    public class YapLanvovo_PlayListPLUItem : IYapLanvovo_PlayListPLUItem
    {
        private string htmlFile;
        private List<string> pluList;
        private string videoFile;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapLanvovo_PlayListPLUItem()
        {
            htmlFile = "";
            // Creating the list here means that PluList never returns null unless a caller sets it
            // to null.
            pluList = new List<string>();
            videoFile = "";
        }

        public string HtmlFile { [MethodImpl(MethodImplOptions.NoInlining)] get { return htmlFile; } [MethodImpl(MethodImplOptions.NoInlining)] set { htmlFile = value; } }

        public List<string> PluList { [MethodImpl(MethodImplOptions.NoInlining)] get { return pluList; } [MethodImpl(MethodImplOptions.NoInlining)] set { pluList = value; } }

        public string VideoFile { [MethodImpl(MethodImplOptions.NoInlining)] get { return videoFile; } [MethodImpl(MethodImplOptions.NoInlining)] set { videoFile = value; } }
    }
}
