using System;
using Synenia.Driver.YapDigiFiles.Enums;
using System.Collections.Generic;
using Synenia.Driver.YapDigiFiles.Exceptions;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Yap digilabel 2600 clerk file represented as a managed class.
    /// </summary>
    [Serializable]
    public class YapDigiClerkFile : YapDigiAbstractFile
    {
        private int clerkNumber;
        private string clerkName;
        private YapCodeTypes codeType;
        private int clerkFileNumber;
        private int clerkScaleNumber;
        private int clerkPassword;
        private YapClerkStatusTypes clerkStatus;
        private YapClerkAccessLevelTypes clerkAccessLevel;
        private int clerkLowerPLURange;
        private int clerkUpperPLURange;
        private int clerkLastLoginTime;
        private int clerkProfile;
        private string clerkAlphanumericPassword;
        private List<YapDigiDeviceString> employeeName;

        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiClerkFile"/> class.
        /// </summary>
        public YapDigiClerkFile()
            : base()
        {
            // Reset sets clerkNumber to 0, which the ClerkNumber setter would refuse, so a
            // default-constructed clerk has record number 0 until a positive number is assigned.
            this.Reset();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiClerkFile"/> class.
        /// </summary>
        /// <param name="recordNumber">Record number</param>
        /// <param name="flagForDeleting">True if should be deleted on device</param>
		public YapDigiClerkFile(int recordNumber, bool flagForDeleting)
			: base(recordNumber, flagForDeleting)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiClerkFile"/> class.
        /// </summary>
        /// <param name="recordNumber">Record number</param>
        /// <param name="flagForDeleting">True if should be deleted on device</param>
        /// <param name="isCorrupted">True if data is corrupted</param>
        public YapDigiClerkFile(int recordNumber, bool flagForDeleting, bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted)
        {
        }

        /// <summary>
        /// Gets or sets the file record number
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override int RecordNumber
        {
            get
            {
                // The record number and the clerk number are one value, so changing either changes
                // both.
                return this.clerkNumber;
            }
            protected set
            {
                // Routed through ClerkNumber so a record number of zero or below is refused by the
                // same check.
                this.ClerkNumber = value;
            }
        }

        /// <summary>
        /// Gets or sets clerk number.
        /// </summary>
        public int ClerkNumber
        {
            get
            {
                return this.clerkNumber;
            }

            set
            {
                // Only numbers of 1 and above are accepted; zero appears only after Reset.
                if (value > 0)
                {
                    this.clerkNumber = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "ClerkNumber");
                }
            }
        }

        /// <summary>
        /// Gets or sets clerk name.
        /// </summary>
        public string ClerkName
        {
            get
            {
                return this.clerkName;
            }

            set
            {
                // Null is refused, while an empty string is allowed and is the reset value.
                if (value != null)
                {
                    this.clerkName = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "ClerkName");
                }
            }
        }

        /// <summary>
        /// Gets or sets clerk code type.
        /// </summary>
        public YapCodeTypes CodeType
        {
            get
            {
                return this.codeType;
            }

            set
            {
                this.codeType = value;
            }
        }

        /// <summary>
        /// Gets or sets clerk file number.
        /// </summary>
        public int ClerkFileNumber
        {
            get
            {
                return this.clerkFileNumber;
            }

            set
            {
                // Zero is allowed here, unlike ClerkNumber; only negative values are refused.
                if (value > -1)
                {
                    this.clerkFileNumber = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "ClerkFileNumber");
                }
            }
        }

        /// <summary>
        /// Gets or sets clerk scale number.
        /// </summary>
        public int ClerkScaleNumber
        {
            get
            {
                return this.clerkScaleNumber;
            }

            set
            {
                if (value > -1)
                {
                    this.clerkScaleNumber = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "ClerkScaleNumber");
                }
            }
        }

        /// <summary>
        /// Gets or sets clerk password.
        /// </summary>
        public int ClerkPassword
        {
            get
            {
                return this.clerkPassword;
            }

            set
            {
                // The numeric password allows 0, which is also the reset value; only negative
                // values throw.
                if (value > -1)
                {
                    this.clerkPassword = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "ClerkPassword");
                }
            }
        }

        /// <summary>
        /// Gets or sets clerk status.
        /// </summary>
        public YapClerkStatusTypes ClerkStatus
        {
            get
            {
                return this.clerkStatus;
            }

            set
            {
                this.clerkStatus = value;
            }
        }

        /// <summary>
        /// Gets or sets clerk access level.
        /// </summary>
        public YapClerkAccessLevelTypes ClerkAccessLevel
        {
            get
            {
                return this.clerkAccessLevel;
            }

            set
            {
                this.clerkAccessLevel = value;
            }
        }

        /// <summary>
        /// Gets or sets clerk lower PLU range.
        /// </summary>
        public int ClerkLowerPLURange
        {
            get
            {
                return this.clerkLowerPLURange;
            }

            set
            {
                // Each bound is checked on its own, so nothing here stops the lower bound from
                // being set above the upper bound.
                if (value > -1)
                {
                    this.clerkLowerPLURange = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "ClerkLowerPLURange");
                }
            }
        }

        /// <summary>
        /// Gets or sets clerk upper PLU range.
        /// </summary>
        public int ClerkUpperPLURange
        {
            get
            {
                return this.clerkUpperPLURange;
            }

            set
            {
                // Any value of 0 or more is accepted; the reset default is 999999, so a clerk
                // starts with the range 0 to 999999.
                if (value > -1)
                {
                    this.clerkUpperPLURange = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "ClerkUpperPLURange");
                }
            }
        }

        /// <summary>
        /// Gets or sets clerk last login time.
        /// </summary>
        public int ClerkLastLoginTime
        {
            get
            {
                return this.clerkLastLoginTime;
            }

            set
            {
                // This value is stored unchecked, so negative values are accepted here.
                this.clerkLastLoginTime = value;
            }
        }

        /// <summary>
        /// Gets or sets clerk profile.
        /// </summary>
        public int ClerkProfile
        {
            get
            {
                return this.clerkProfile;
            }

            set
            {
                // This value is stored unchecked, so any integer is accepted.
                this.clerkProfile = value;
            }
        }

        /// <summary>
        /// Gets or sets clerk alphanumeric password.
        /// </summary>
        public string ClerkAlphanumericPassword
        {
            get
            {
                return this.clerkAlphanumericPassword;
            }

            set
            {
                // Null is refused and an empty string is accepted, matching ClerkName.
                if (value != null)
                {
                    this.clerkAlphanumericPassword = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "ClerkAlphanumericPassword");
                }
            }
        }

        /// <summary>
        /// Gets and set employee name.
        /// </summary>
        public List<YapDigiDeviceString> EmployeeName
        {
            get
            {
                return this.employeeName;
            }

            set
            {
                // A null list is refused; the given list is stored as it is, so later changes made
                // by the caller show up here.
                if (value != null)
                {
                    this.employeeName = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "EmployeeName");
                }
            }
        }

        /// <summary>
        /// Resets clerk file fields.
        /// </summary>
        /// <remarks>This method resets only clerk file derived field values. Base class field values are not being reset.</remarks>
        public override void Reset()
        {
            // Fields are set directly because the ClerkNumber setter would throw on 0; base class
            // state is left as it was.
            this.clerkNumber = 0;
            this.clerkName = string.Empty;
            this.clerkPassword = 0;
            this.clerkStatus = YapClerkStatusTypes.NormalClerk;
            this.clerkFileNumber = 0;
            this.clerkScaleNumber = 0;
            this.clerkAccessLevel = YapClerkAccessLevelTypes.FullAccess;
            this.clerkLastLoginTime = 0;
            this.clerkLowerPLURange = 0;
            // The upper default is the largest six-digit value, so with the lower default of 0
            // every PLU number from 0 to 999999 lies in range.
            this.clerkUpperPLURange = 999999;
            this.codeType = YapCodeTypes.ASCII;
            // This is the only reset step that goes through a setter; it works because an empty
            // string is not null.
            this.ClerkAlphanumericPassword = string.Empty;
            this.employeeName = new List<YapDigiDeviceString>();
        }

        /// <summary>
        /// The range of PLU numbers the clerk may sell.
        /// </summary>
        public int ClerkLowerPluRange { get; set; }

        public int ClerkUpperPluRange { get; set; }
    }
}
