using System;
using System.Xml.Serialization;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// PLU2.FIL
    ///
    /// </summary>
    /// <seealso cref="YapDigiAbstractFile" />
    [Serializable]
    public class YapDigiPLU2File : YapDigiAbstractFile
    {
        /// <summary>
        /// The PLU number doubles as the record key, because RecordNumber reads and writes this
        /// field.
        /// </summary>
        private int _pluNumber;
        private int _imageNumber;
        private string _name;
        private string _htmlFile;
        private string _videoFile;
        private string _presetName;

        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiPLU2File"/> class.
        /// </summary>
        public YapDigiPLU2File()
        {
            // After this call the key is zero, which is outside the valid PLUNumber range. The
            // string fields are empty rather than null.
            Reset();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiPLU2File"/> class.
        /// </summary>
        /// <param name="recordNumber">The record number.</param>
        /// <param name="flagForDeleting">if set to <c>true</c> [flag for deleting].</param>
        public YapDigiPLU2File(int recordNumber, bool flagForDeleting) : base(recordNumber, flagForDeleting)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiPLU2File"/> class.
        /// </summary>
        /// <param name="recordNumber">The record number.</param>
        /// <param name="flagForDeleting">if set to <c>true</c> [flag for deleting].</param>
        /// <param name="isCorrupted">if set to <c>true</c> [is corrupted].</param>
        public YapDigiPLU2File(int recordNumber, bool flagForDeleting, bool isCorrupted) : base(recordNumber,
            flagForDeleting, isCorrupted)
        {
        }

        /// <summary>
        /// Record number is a primary key to the table. For tables which
        ///record numbers are fixed records cannot be deleted, but can only be
        ///marked for deletion. For tables which record numbers are variable
        ///records can be deleted from hard disk.
        /// </summary>
        /// <value>
        /// The record number.
        /// </value>
        [XmlIgnore]
        public override int RecordNumber { get => _pluNumber; protected set => PLUNumber = value; }

        /// <summary>
        /// Gets or sets the PLU number.
        ///<para>value range: 1 thru 99999999.</para>
        /// </summary>
        /// <value>
        /// The PLU number.
        /// </value>
        /// <exception cref="YapDigiFileInvalidFieldValueException"></exception>
        public int PLUNumber
        {
            // This is the same value that RecordNumber returns; changing one changes the other.
            get => _pluNumber;
            set
            {
                // Only values of 1 or more are accepted. The exception reports RecordNumber, which
                // is still the previous key at that point.
                if (value > 0)
                    _pluNumber = value;
                else throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, nameof(PLUNumber));
            }
        }

        /// <summary>
        /// Gets or sets the image number.
        ///<para>value range: 0 thru 99999999.</para>
        ///<para>Image number (to be inserted in UI page) of PLU.</para>
        ///<para>These image numbers can be aligned with printed explanation in</para>
        ///<para>a supplement newspaper/pamphlet.</para>
        ///<para>Each PLU has its corresponding image number which can be printed on</para>
        ///<para>demand receipt.</para>
        /// </summary>
        /// <value>
        /// The image number.
        /// </value>
        public int ImageNumber { get => _imageNumber; set => _imageNumber = value; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get => _name; set => _name = value; }

        /// <summary>
        /// Gets or sets the HTML file.
        /// </summary>
        /// <value>
        /// The HTML file.
        /// </value>
        public string HTMLFile { get => _htmlFile; set => _htmlFile = value; }

        /// <summary>
        /// Gets or sets the video file.
        /// </summary>
        /// <value>
        /// The video file.
        /// </value>
        public string VideoFile { get => _videoFile; set => _videoFile = value; }

        /// <summary>
        /// Gets or sets the name of the preset.
        /// </summary>
        /// <value>
        /// The name of the preset.
        /// </value>
        public string PresetName { get => _presetName; set => _presetName = value; }
        /// <summary>
        /// Resets this instance.
        /// </summary>
        public override void Reset()
        {
            // The key is cleared through the field, because the PLUNumber setter would throw on
            // zero.
            _pluNumber = 0;
            _imageNumber = 0;
            // The text fields are reset to empty strings rather than null. Their setters do no
            // checking, so null can still be assigned later.
            _name = string.Empty;
            _htmlFile = string.Empty;
            _videoFile = string.Empty;
            _presetName = string.Empty;
        }
    }
}
