using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// A screen theme of a scale: its number, name and the files it is made of (destination on
    /// the scale mapped to the local source).
    /// </summary>
    [Serializable]
    public class YapDigiThemeFile : YapDigiAbstractFile
    {
        public YapDigiThemeFile() { }

        /// <summary>
        /// The record number is the theme number.
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber
        {
            get { return ThemeNumber; }
            protected set { ThemeNumber = value; }
        }

        public int ThemeNumber { get; set; }

        public string ThemeName { get; set; }

        [XmlIgnore]
        public Dictionary<string, string> ThemeFilesAndDirectory { get; set; } = new Dictionary<string, string>();

        /// <summary>
        /// Path or address of the theme package to send.
        /// </summary>
        public string ThemeFile { get; set; }
    }
}
