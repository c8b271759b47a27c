using System;
using System.Text;

namespace Synenia.Driver.YapDigiFiles.CustomDataTypes
{
    /// <summary>
    /// A device string that also names the encoding its text is sent in (one per language).
    /// </summary>
    [Serializable]
    public class YapDigiDeviceMultiLanguageString : YapDigiDeviceString
    {
        [NonSerialized]
        private Encoding _encoding;

        public Encoding Encoding { get { return _encoding; } set { _encoding = value; } }
    }
}
