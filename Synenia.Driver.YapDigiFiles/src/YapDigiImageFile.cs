using System;
using System.Drawing;
using System.Xml.Serialization;
using Synenia.Driver.YapDigiFiles.Exceptions;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Yap di/giteway P.O.S. image file
    /// </summary>
    [Serializable]
    public class YapDigiImageFile : YapDigiAbstractFile
    {
        #region Private fields

        private int imageNumber;

        private int imageSubNumber;

        private Bitmap imageData;

        #endregion Private fields

        #region Constructors

        /// <summary>
        /// Credo a new 'Yap di/giteway' image file
        /// </summary>
        public YapDigiImageFile() : base()
        {
            // Reset writes the fields directly because ImageNumber rejects 0 and ImageData rejects
            // null.
            this.Reset();
        }

        /// <summary>
        /// Credo a new 'Yap di/giteway' image file
        /// </summary>
        /// <param name="recordNumber"></param>
        /// <param name="flagForDeleting"></param>
        public YapDigiImageFile(int recordNumber, bool flagForDeleting) : base(recordNumber, flagForDeleting)
        {
        }

        /// <summary>
        /// Credo a new 'Yap di/giteway' image file
        /// </summary>
        /// <param name="recordNumber"></param>
        /// <param name="flagForDeleting"></param>
        /// <param name="isCorrupted"></param>
        public YapDigiImageFile(int recordNumber, bool flagForDeleting, bool isCorrupted) : base(recordNumber, flagForDeleting, isCorrupted)
        {
        }

        /// <summary>
        /// Credo a new 'Yap di/giteway' image file
        /// </summary>
        /// <param name="imageNumber"></param>
        /// <param name="imageData"></param>
        public YapDigiImageFile(int imageNumber, Bitmap imageData)
        {
            // ImageSubNumber is not set here and stays at the int default of 0.
            this.ImageNumber = imageNumber;
            // The bitmap is stored by reference, so changes the caller makes to it later show in
            // this record.
            this.ImageData = imageData;
        }

        #endregion Constructors
        
        #region Public properties

        /// <summary>
        /// Gets the image file RecordNumber
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber { get { return this.imageNumber; } protected set { this.ImageNumber = value; } }
        
        /// <summary>
        /// Gets / sets the image file ImageNumber
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Throws when the ImageNumber is invalid</exception>
        public int ImageNumber
        {
            get
            {
                return imageNumber;
            }
            set
            {
                // Must be 1 or more. A value of 0 only comes from Reset.
                if (value > 0)
                {
                    this.imageNumber = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "ImageNumber");
                }
            }
        }

        /// <summary>
        /// Gets / sets the image file ImageSubNumber
        /// </summary>
        public int ImageSubNumber
        {
            get
            {
                return imageSubNumber;
            }
            // Unchecked: any int is accepted, including negative values.
            set
            {
                this.imageSubNumber = value;
            }
        }

        /// <summary>
        /// Gets / sets the image file ImageData
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Throws when the ImageData is invalid</exception>
        public Bitmap ImageData
        {
            get
            {
                // An image given only by its loader (read from a file when it is sent) is loaded
                // once here and kept.
                return this.imageData ?? (this.imageData = this.loadImageData?.Invoke());
            }
            set
            {
                // A null bitmap is rejected. The size is not checked here.
                if (value != null)
                {
                    this.imageData = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "ImageData");
                }
            }
        }

        #endregion Public properties

        #region Public methods

        /// <summary>
        /// After a reset ImageData is null, even though the setter never accepts null. Readers must
        /// allow for that.
        /// </summary>
        public override void Reset()
        {
            this.imageNumber = 0;
            this.imageSubNumber = 0;
            this.imageData = null;
        }

        #endregion Public methods

        #region Loading

        [NonSerialized]
        private Func<Bitmap> loadImageData;

        /// <summary>
        /// Loads the bitmap to send; the caller disposes what it returns. Unless a loader was set
        /// (an image read from a file when it is sent), it gives a copy of ImageData, or null when
        /// there is none.
        /// </summary>
        [XmlIgnore]
        public Func<Bitmap> LoadImageData
        {
            get { return this.loadImageData ?? (() => this.imageData == null ? null : new Bitmap(this.imageData)); }
            set { this.loadImageData = value; }
        }

        public Bitmap GetImageData()
        {
            return this.LoadImageData();
        }

        public YapImagePurpose Purpose { get; set; }

        public string ImagePath { get; set; }

        #endregion Loading
    }
}
