using System;
using System.Xml.Serialization;

using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// A tray record of a wrapping scale: tray number, name, tare, size and the wrapping film
    /// settings used for it.
    /// </summary>
    [Serializable]
    public class YapDigiTrayFile : YapDigiAbstractFile
    {
        public YapDigiTrayFile() { }

        public YapDigiTrayFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting) { }

        /// <summary>
        /// The record number is the tray number.
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber
        {
            get { return TrayNumber; }
            protected set { TrayNumber = value; }
        }

        public int TrayNumber { get; set; }

        public string TrayName { get; set; }

        public int TrayTare { get; set; }

        public YapTrayType TrayType { get; set; }

        public int TrayWidth { get; set; }

        public int TrayHeight { get; set; }

        public int TrayDepth { get; set; }

        public int WrapTare { get; set; }

        public YapWrappingSpeedTypes WrappingSpeed { get; set; }

        public YapFilmLengthTypes FilmLength { get; set; }

        public YapFilmTensionTypes FilmTension { get; set; }
    }
}
