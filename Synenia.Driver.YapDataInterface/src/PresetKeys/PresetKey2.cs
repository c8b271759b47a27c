using System.Drawing;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDataInterface.Enums;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET;

namespace PresetKeys
{
    /// <summary>
    /// Plain settings holder for one on-screen preset button; every setter stores the value as
    /// given, with no range check, so callers must keep positions, sizes and numbers meaningful
    /// themselves.
    /// </summary>
    internal class PresetKey2 : IYapNETPresetKey
    {
        #region Property


        private int bor = 0;
        /// <summary>
        /// Border of the object
        /// </summary>
        public int Border
        {
            get { return bor; }
            set { bor = value; }
        }


        private int dispno = 0;
        /// <summary>
        /// Display Number of the object
        /// </summary>
        public int DisplayNumber
        {
            get { return dispno; }
            set { dispno = value; }
        }


        private int gno = 0;
        /// <summary>
        /// Group Number of the object
        /// </summary>
        public int GroupNumber
        {
            get { return gno; }
            set { gno = value; }
        }


        /// <summary>
        /// Starts null, so a freshly made key has no image; readers must check for null before
        /// drawing.
        /// </summary>
        private Bitmap imgdat = null;
        /// <summary>
        /// Image Data of the object
        /// </summary>
        public Bitmap ImageData
        {
            // Returns the same Bitmap instance that was stored, so disposing it through one
            // reference disposes it for every holder of this key.
            get { return imgdat; }
            set { imgdat = value; }
        }


        /// <summary>
        /// Starts as an empty string rather than null, so string checks on a new key do not need a
        /// null guard.
        /// </summary>
        private string imgfile = "";
        /// <summary>
        /// Image File Name of the object
        /// </summary>
        public string ImageFile
        {
            get { return imgfile; }
            set { imgfile = value; }
        }


        private int imgno = 0;
        /// <summary>
        /// Image Number of the object
        /// </summary>
        public int ImageNumber
        {
            get { return imgno; }
            set { imgno = value; }
        }


        private int pno = 0;
        /// <summary>
        /// Page Number of the object
        /// </summary>
        public int PageNumber
        {
            get { return pno; }
            set { pno = value; }
        }


        private int posx = 0;
        /// <summary>
        /// Position X of the object
        /// </summary>
        public int PositionX
        {
            get { return posx; }
            set { posx = value; }
        }


        private int posy = 0;
        /// <summary>
        /// Position Y of the object
        /// </summary>
        public int PositionY
        {
            get { return posy; }
            set { posy = value; }
        }


        /// <summary>
        /// Stored as double while PositionX and PositionY are int, so size and position may need
        /// conversion before being combined.
        /// </summary>
        private double pbh = 0;
        /// <summary>
        /// Height of the preset button on screen
        /// </summary>
        public double PresetButtonHeight
        {
            get { return pbh; }
            set { pbh = value; }
        }


        private double pbw = 0;
        /// <summary>
        /// Width of the preset button on screen
        /// </summary>
        public double PresetButtonWidth
        {
            get { return pbw; }
            set { pbw = value; }
        }


        /// <summary>
        /// Starts at the enum's zero value, which need not be a named member of
        /// YapPresetColorTypes.
        /// </summary>
        private YapPresetColorTypes pclr = 0;
        /// <summary>
        /// Preset font's color
        /// </summary>
        public YapPresetColorTypes PresetColor
        {
            get { return pclr; }
            set { pclr = value; }
        }


        private int pcsz = 0;
        /// <summary>
        /// Preset font size
        /// </summary>
        public int PresetCSize
        {
            get { return pcsz; }
            set { pcsz = value; }
        }


        /// <summary>
        /// Held as one raw string; nothing here parses or validates the script.
        /// </summary>
        private string pks = "";
        /// <summary>
        /// Command script of the preset button
        /// </summary>
        public string PresetKeySwitch
        {
            get { return pks; }
            set { pks = value; }
        }


        private string pna = "";
        /// <summary>
        /// Name of the preset button
        /// </summary>
        public string PresetName
        {
            get { return pna; }
            set { pna = value; }
        }


        /// <summary>
        /// Kept apart from PageNumber, whose backing field is pno; this one is backed by pno1.
        /// </summary>
        private int pno1 = 0;
        /// <summary>
        /// Number of the preset
        /// </summary>
        public int PresetNumber
        {
            get { return pno1; }
            set { pno1 = value; }
        }


        private int prref = 0;
        /// <summary>
        /// Referer to file
        /// </summary>
        public int PresetRefererToFile
        {
            get { return prref; }
            set { prref = value; }
        }


        /// <summary>
        /// Starts at the enum's zero value, which need not be a named member of
        /// YapPresetStatusTypes.
        /// </summary>
        private YapPresetStatusTypes presets = 0;
        /// <summary>
        /// Status of the preset
        /// </summary>
        public YapPresetStatusTypes PresetStatus
        {
            get { return presets; }
            set { presets = value; }
        }


        /// <summary>
        /// Unlike the other enums here, this one starts at an explicit named member, Normal.
        /// </summary>
        private YapDataKeyboardTypeTypes kbdtype = YapDataKeyboardTypeTypes.Normal;
        /// <summary>
        /// Keyboard type of the preset
        /// </summary>
        public YapDataKeyboardTypeTypes PresetType
        {
            get { return kbdtype; }
            set { kbdtype = value; }
        }


        private string sysfile = "";
        /// <summary>
        /// System file of the preset
        /// </summary>
        public string SystemFile
        {
            get { return sysfile; }
            set { sysfile = value; }
        }

        /// <summary>
        /// Only marks the key; nothing in this class removes anything when it is set.
        /// </summary>
        private bool del = false;
        /// <summary>
        /// Flag indicates the object will be Delete on server
        /// </summary>
        public bool Delete
        {
            get { return del; }
            set { del = value; }
        }

        #endregion
    }
}
