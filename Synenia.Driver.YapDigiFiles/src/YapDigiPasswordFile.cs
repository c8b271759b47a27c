using System;
using System.Xml.Serialization;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// USERPSW.FIL
    ///
    /// </summary>
    /// <seealso cref="YapDigiAbstractFile" />
    [Serializable]
    public class YapDigiPasswordFile : YapDigiAbstractFile
    {
        /// <summary>
        /// The password code doubles as the record key, because RecordNumber reads and writes this
        /// field.
        /// </summary>
        private int _passwordCode;
        private int _xModePassword;
        private int _sModePassword;
        private int _zModePassword;
        private int _pModePassword;
        private int _uModePassword;
        private int _rModePassword;
        private int _dModePassword;
        private int _mModePassword;
        private int _schedulePassword;

        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiPasswordFile"/> class.
        /// </summary>
        public YapDigiPasswordFile()
        {
            // This leaves every field at zero. Zero is below the valid PasswordCode range, so a
            // new record has no usable key until PasswordCode is assigned.
            Reset();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiPasswordFile"/> class.
        /// </summary>
        /// <param name="recordNumber">The record number.</param>
        /// <param name="flagForDeleting">if set to <c>true</c> [flag for deleting].</param>
        public YapDigiPasswordFile(int recordNumber, bool flagForDeleting) : base(recordNumber, flagForDeleting)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiPasswordFile"/> class.
        /// </summary>
        /// <param name="recordNumber">The record number.</param>
        /// <param name="flagForDeleting">if set to <c>true</c> [flag for deleting].</param>
        /// <param name="isCorrupted">if set to <c>true</c> [is corrupted].</param>
        public YapDigiPasswordFile(int recordNumber, bool flagForDeleting, bool isCorrupted) : base(recordNumber,
            flagForDeleting, isCorrupted)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="YapDigiPasswordFile"/> class.
        /// </summary>
        /// <param name="passwordCode">The password code.</param>
        /// <param name="allModePassword">The all mode password.</param>
        public YapDigiPasswordFile(int passwordCode, int allModePassword)
        {
            // The key is assigned first, so that if AllModePassword throws, the exception carries
            // this record number and not the old zero.
            PasswordCode = passwordCode;
            // This applies one shared value to all nine mode passwords; passing zero leaves every
            // mode with an empty password.
            AllModePassword = allModePassword;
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
        public override int RecordNumber { get => _passwordCode; protected set => PasswordCode = value; }

        /// <summary>
        /// Gets or sets the password code.
        ///<para>value range: 1 thru 999999999.</para>
        ///<para>This field should be uniquely defined in the table.</para>
        /// </summary>
        /// <value>
        /// The password code.
        /// </value>
        /// <exception cref="YapDigiFileInvalidFieldValueException"></exception>
        public int PasswordCode
        {
            // This is the same value that RecordNumber returns; changing one changes the other.
            get => _passwordCode;
            set
            {
                // Only values of 1 or more are accepted, so zero and negatives throw. The
                // exception reports RecordNumber, which still holds the previous key, for example
                // 0 on a freshly reset record.
                if (value > 0)
                    _passwordCode = value;
                else throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, nameof(PasswordCode));
            }
        }

        /// <summary>
        /// Gets or sets the x mode password.
        ///<para>value range: 0 thru 999999999.</para>
        ///<para>0 represent for empty password.</para>
        ///<para>Password of X report mode.</para>
        /// </summary>
        /// <value>
        /// The x mode password.
        /// </value>
        /// <exception cref="YapDigiFileInvalidFieldValueException"></exception>
        public int XModePassword
        {
            // Zero is a valid value here and marks an empty password.
            get => _xModePassword;
            set
            {
                // A value greater than -1 means 0 or more. Only negatives are rejected, and the
                // stored value is left unchanged when the exception is thrown.
                if (value > -1)
                    _xModePassword = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, nameof(XModePassword));
            }
        }

        /// <summary>
        /// Gets or sets the s mode password.
        ///<para>value range: 0 thru 999999999.</para>
        ///<para>0 represent for empty password.</para>
        ///<para>Password of S report mode.</para>
        /// </summary>
        /// <value>
        /// The s mode password.
        /// </value>
        /// <exception cref="YapDigiFileInvalidFieldValueException"></exception>
        public int SModePassword
        {
            get => _sModePassword;
            set
            {
                // Zero or more is accepted, with zero meaning no password. Negatives throw and
                // keep the old value.
                if (value > -1)
                    _sModePassword = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, nameof(SModePassword));
            }
        }

        /// <summary>
        /// Gets or sets the z mode password.
        ///<para>value range: 0 thru 999999999.</para>
        ///<para>0 represent for empty password.</para>
        ///<para>Password of Z report mode.</para>
        /// </summary>
        /// <value>
        /// The z mode password.
        /// </value>
        /// <exception cref="YapDigiFileInvalidFieldValueException"></exception>
        public int ZModePassword
        {
            get => _zModePassword;
            set
            {
                // Zero or more is accepted, with zero meaning no password. Negatives throw and
                // keep the old value.
                if (value > -1)
                    _zModePassword = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, nameof(ZModePassword));
            }
        }

        /// <summary>
        /// Gets or sets the p mode password.
        ///<para>value range: 0 thru 999999999.</para>
        ///<para>0 represent for empty password.</para>
        ///<para>Password of P report mode.</para>
        /// </summary>
        /// <value>
        /// The p mode password.
        /// </value>
        /// <exception cref="YapDigiFileInvalidFieldValueException"></exception>
        public int PModePassword
        {
            get => _pModePassword;
            set
            {
                // Zero or more is accepted, with zero meaning no password. Negatives throw and
                // keep the old value.
                if (value > -1)
                    _pModePassword = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, nameof(PModePassword));
            }
        }

        /// <summary>
        /// Gets or sets the u mode password.
        ///<para>value range: 0 thru 999999999.</para>
        ///<para>0 represent for empty password.</para>
        ///<para>Password of U report mode.</para>
        /// </summary>
        /// <value>
        /// The u mode password.
        /// </value>
        /// <exception cref="YapDigiFileInvalidFieldValueException"></exception>
        public int UModePassword
        {
            get => _uModePassword;
            set
            {
                // Zero or more is accepted, with zero meaning no password. Negatives throw and
                // keep the old value.
                if (value > -1)
                    _uModePassword = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, nameof(UModePassword));
            }
        }

        /// <summary>
        /// Gets or sets the r mode password.
        ///<para>value range: 0 thru 999999999.</para>
        ///<para>0 represent for empty password.</para>
        ///<para>Password of R report mode.</para>
        /// </summary>
        /// <value>
        /// The r mode password.
        /// </value>
        /// <exception cref="YapDigiFileInvalidFieldValueException"></exception>
        public int RModePassword
        {
            get => _rModePassword;
            set
            {
                // Zero or more is accepted, with zero meaning no password. Negatives throw and
                // keep the old value.
                if (value > -1)
                    _rModePassword = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, nameof(RModePassword));
            }
        }

        /// <summary>
        /// Gets or sets the d mode password.
        ///<para>value range: 0 thru 999999999.</para>
        ///<para>0 represent for empty password.</para>
        ///<para>Password of D report mode.</para>
        /// </summary>
        /// <value>
        /// The d mode password.
        /// </value>
        /// <exception cref="YapDigiFileInvalidFieldValueException"></exception>
        public int DModePassword
        {
            get => _dModePassword;
            set
            {
                // Zero or more is accepted, with zero meaning no password. Negatives throw and
                // keep the old value.
                if (value > -1)
                    _dModePassword = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, nameof(DModePassword));
            }
        }

        /// <summary>
        /// Gets or sets the m mode password.
        ///<para>value range: 0 thru 999999999.</para>
        ///<para>0 represent for empty password.</para>
        ///<para>Password of M report mode.</para>
        /// </summary>
        /// <value>
        /// The m mode password.
        /// </value>
        /// <exception cref="YapDigiFileInvalidFieldValueException"></exception>
        public int MModePassword
        {
            get => _mModePassword;
            set
            {
                // Zero or more is accepted, with zero meaning no password. Negatives throw and
                // keep the old value.
                if (value > -1)
                    _mModePassword = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, nameof(MModePassword));
            }
        }

        /// <summary>
        /// Gets or sets the schedule password.
        ///<para>value range: 0 thru 999999999.</para>
        ///<para>0 represent for empty password.</para>
        ///<para>Password of Schedule operation.</para>
        /// </summary>
        /// <value>
        /// The schedule password.
        /// </value>
        /// <exception cref="YapDigiFileInvalidFieldValueException"></exception>
        public int SchedulePassword
        {
            get => _schedulePassword;
            set
            {
                // Zero or more is accepted, with zero meaning no password. Negatives throw and
                // keep the old value.
                if (value > -1)
                    _schedulePassword = value;
                else
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber,
                        nameof(SchedulePassword));
            }
        }

        /// <summary>
        /// Sets all mode password.
        /// </summary>
        /// <value>
        /// All mode password.
        /// </value>
        /// <exception cref="YapDigiFileInvalidFieldValueException"></exception>
        public int AllModePassword
        {
            // This property is write-only, so XmlSerializer skips it. Only the nine individual
            // password properties appear in the XML.
            set
            {
                // The value is checked once and then written straight to the fields, so all nine
                // passwords change together or none of them do.
                if (value > -1)
                {
                    // These are the same nine fields that the individual setters guard. If a new
                    // mode password is added, it must also be listed here and in Reset.
                    _xModePassword = value;
                    _sModePassword = value;
                    _zModePassword = value;
                    _pModePassword = value;
                    _uModePassword = value;
                    _rModePassword = value;
                    _dModePassword = value;
                    _mModePassword = value;
                    _schedulePassword = value;
                }
                else
                    throw new YapDigiFileInvalidFieldValueException(GetType().Name, RecordNumber, "AllModePassword");
            }
        }
        /// <summary>
        /// Resets this instance.
        /// </summary>
        public override void Reset()
        {
            // The key is cleared through the field rather than the property, because the
            // PasswordCode setter would reject zero and throw.
            _passwordCode = 0;
            // Zero means an empty password, so after a reset no mode is protected.
            _xModePassword = 0;
            _sModePassword = 0;
            _zModePassword = 0;
            _pModePassword = 0;
            _uModePassword = 0;
            _rModePassword = 0;
            _dModePassword = 0;
            _mModePassword = 0;
            _schedulePassword = 0;
        }

        public int RModeFunctionPassword { get; set; }

        public int SModeFunctionPassword { get; set; }

        public int AdvancePassword { get; set; }

        public int LockPassword { get; set; }

        public int ExtraExitPassword { get; set; }

        public int MainMenuPassword { get; set; }

        public int TurnOffPassword { get; set; }
    }
}
