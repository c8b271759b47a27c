using System;
using System.Xml.Serialization;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Yap di/giteway P.O.S. product main group file
    /// </summary>
    [Serializable]
    public class YapDigiMainGroupFile : YapDigiAbstractFile
    {
        #region Private fields

        private int mainGroupCode;

        private int linkedDepartmentCode;

        private YapDigiDeviceString mainGroupName;

        private YapCodeTypes codeType;

        private int taxRateRef;

        private int traceabilityLink;

        #endregion Private fields

        #region Constructors

        /// <summary>
        /// Credo a new 'Yap di/giteway' main group file
        /// </summary>
        public YapDigiMainGroupFile() : base()
        {
            // Reset writes the fields directly because MainGroupCode rejects 0 and MainGroupName
            // rejects null.
            this.Reset();
        }

        /// <summary>
        /// Credo a new 'Yap di/giteway' main group file
        /// </summary>
        /// <param name="recordNumber"></param>
        /// <param name="flagForDeleting"></param>
        public YapDigiMainGroupFile(int recordNumber, bool flagForDeleting) : base(recordNumber, flagForDeleting)
        {
        }

        /// <summary>
        /// Credo a new 'Yap di/giteway' main group file
        /// </summary>
        /// <param name="recordNumber"></param>
        /// <param name="flagForDeleting"></param>
        /// <param name="isCorrupted"></param>
        public YapDigiMainGroupFile(int recordNumber, bool flagForDeleting, bool isCorrupted) : base(recordNumber, flagForDeleting, isCorrupted)
        {
        }

        #endregion Constructors

        #region Public properties

        /// <summary>
        /// Gets the main group file RecordNumber
        /// </summary>
        [XmlIgnore]
        public override int RecordNumber { get { return this.mainGroupCode; } protected set { this.MainGroupCode = value; } }

        /// <summary>
        /// Gets / sets the main group file MainGroupCode
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Throws when the MainGroupCode is invalid</exception>
        public int MainGroupCode
        {
            get
            {
                return mainGroupCode;
            }
            set
            {
                // Must be 1 or more. A value of 0 marks a reset, uncoded group.
                if (value > 0)
                {
                    this.mainGroupCode = value;
                }
                else
                {
                    // The exception reports the group code held before this call, not the rejected
                    // value.
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "MainGroupCode");
                }
            }
        }

        /// <summary>
        /// Gets / sets the main group file LinkedDepartmentCode
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Throws when the LinkedDepartmentCode is invalid</exception>
        public int LinkedDepartmentCode
        {
            get
            {
                return this.linkedDepartmentCode;
            }
            set
            {
                // Zero and above is accepted. For example, 0 passes and -1 throws.
                if (value > -1)
                {
                    this.linkedDepartmentCode = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "LinkedDepartmentCode");
                }
            }
        }

        /// <summary>
        /// Gets / sets the main group file MainGroupName
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Throws when the MainGroupName is invalid</exception>
        public YapDigiDeviceString MainGroupName
        {
            get
            {
                return this.mainGroupName;
            }
            set
            {
                // Null is rejected, but an empty device string is accepted.
                if (value != null)
                {
                    this.mainGroupName = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "MainGroupName");
                }
            }
        }

        /// <summary>
        /// Gets / sets the main group file CodeType
        /// </summary>
        public YapCodeTypes CodeType
        {
            get
            {
                return this.codeType;
            }
            // No check is made: any YapCodeTypes value is stored.
            set
            {
                this.codeType = value;
            }
        }

        /// <summary>
        /// Gets / sets the main group file TaxRateRef
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Throws when the TaxRateRef is invalid</exception>
        public int TaxRateRef
        {
            get
            {
                return taxRateRef;
            }
            set
            {
                // Zero and above is accepted, the same as LinkedDepartmentCode.
                if (value > -1)
                {
                    this.taxRateRef = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "TaxRateRef");
                }
            }
        }

        /// <summary>
        /// Gets / sets the main group file TraceabilityLink
        /// </summary>
        /// <exception cref="YapDigiFileInvalidFieldValueException">Throws when the TraceabilityLink is invalid</exception>
        public int TraceabilityLink
        {
            get
            {
                return traceabilityLink;
            }
            set
            {
                // Zero and above is accepted.
                if (value > -1)
                {
                    this.traceabilityLink = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, this.RecordNumber, "TraceabilityLink");
                }
            }
        }
                
        #endregion Public properties

        #region Public methods

        /// <summary>
        /// Every field returns to its default: codes and references become 0, the name becomes an
        /// empty device string rather than null, and the code type becomes ASCII. The code is 0,
        /// which no setter accepts, so the record counts as uncoded until MainGroupCode is set.
        /// </summary>
        public override void Reset()
        {
            this.mainGroupCode = 0;

            this.mainGroupName = new YapDigiDeviceString();

            this.linkedDepartmentCode = 0;

            this.codeType = YapCodeTypes.ASCII;

            this.taxRateRef = 0;
            
            this.traceabilityLink = 0;
        }

        #endregion Public methods

        /// <summary>
        /// Local path of the main group's image, sent beside the record.
        /// </summary>
        public string ImagePath { get; set; }
    }
}
