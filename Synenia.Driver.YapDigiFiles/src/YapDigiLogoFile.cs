using System;
using System.Drawing;
using System.Xml.Serialization;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Yap di/giteway P.O.S. logo file
    /// </summary>
    [Serializable]
    public class YapDigiLogoFile : YapDigiAbstractFile
    {
        #region Private fields

        private int logoNumber;

        private Bitmap logoData;

        #endregion Private fields

        #region Constructors

        /// <summary>
        /// Credo a new 'Yap di/giteway' logo file
        /// </summary>
        public YapDigiLogoFile() : base()
        {
            // Reset writes the fields directly because LogoNumber rejects 0 and LogoData rejects
            // null.
            this.Reset();
        }

        /// <summary>
        /// Credo a new 'Yap di/giteway' logo file
        /// </summary>
        /// <param name="recordNumber"></param>
        /// <param name="flagForDeleting"></param>
        public YapDigiLogoFile(int recordNumber, bool flagForDeleting) : base(recordNumber, flagForDeleting)
        {
        }

        /// <summary>
        /// Credo a new 'Yap di/giteway' logo file
        /// </summary>
        /// <param name="recordNumber"></param>
        /// <param name="flagForDeleting"></param>
        /// <param name="isCorrupted"></param>
        public YapDigiLogoFile(int recordNumber, bool flagForDeleting, bool isCorrupted) : base(recordNumber, flagForDeleting, isCorrupted)
        {
        }

        /// <summary>
        /// Credo a new 'Yap di/giteway' logo file
        /// </summary>
        /// <param name="logoNumber"></param>
        /// <param name="logoData"></param>
        public YapDigiLogoFile(int logoNumber, Bitmap logoData)
        {
            this.LogoNumber = logoNumber;
            // Runs the size check in the LogoData setter, so a bitmap that fails it throws from
            // the constructor.
            this.LogoData = logoData;
        }

        #endregion Constructors
       
        #region Public properties

        /// <summary>
        /// Gets the logo file RecordNumber
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber { get { return this.logoNumber; } protected set { this.LogoNumber = value; } }
        
        /// <summary>
        /// Gets / sets the logo file LogoNumber
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Throws when the LogoNumber is invalid</exception>
        public int LogoNumber
        {
            get
            {
                return logoNumber;
            }
            set
            {
                // Must be 1 or more. A value of 0 only comes from Reset.
                if (value > 0)
                {
                    this.logoNumber = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "LogoNumber");
                }
            }
        }

        /// <summary>
        /// Gets / sets the logo file LogoData
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Throws when the LogoData is invalid</exception>
        public Bitmap LogoData
        {
            get
            {
                return this.logoData;
            }
            set
            {
                // The bitmap is accepted when it is non-null and either its width is 128 or its
                // height is 64. For example, 128x32 and 100x64 pass, while 100x32 throws.
                if (value != null && (value.Width == 128 || value.Height == 64))
                {
                    this.logoData = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "LogoData");
                }
            }
        }

        #endregion Public properties

        #region Public methods

        public override void Reset()
        {
            this.logoNumber = 0;

            // After a reset LogoData is null, even though the setter never accepts null.
            this.logoData = null;
        }

        #endregion Public methods
    }
}
