/*
 * Holds one preset key record: a numbered key that runs either a PLU or a function, together with
 * its label, size, colour, image and keyboard placement. Callers build it empty, from a record
 * number, or through three shortcut constructors that call Reset first and then fill in the key's
 * number, switch value, status and name. PresetNumber also serves as the RecordNumber that the
 * base class exposes. Most setters reject out-of-range values by throwing
 * YapDigiFileInvalidFieldValueException with the type name, current record number and field name.
 * Reset goes around those setters to restore defaults, including a preset number of zero.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Diagnostics;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    /// <summary>
    /// Serializable allows runtime serialization. The debugger line shows keyboard, preset number
    /// and status, so records can be told apart when inspected.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("Keyboard={KeyboardNumber} PresetNumber={PresetNumber} PresetStatus={PresetStatus}")]
    public class YapDigiPresetKeyFile : YapDigiAbstractFile
    {
        /// <summary>
        /// Reset fills the backing fields with defaults, so a fresh key is a PLU key with number 0,
        /// an empty name and system file, a medium-gray colour and the normal type.
        /// </summary>
        public YapDigiPresetKeyFile()
        {
            Reset();
        }

        /// <summary>
        /// No Reset runs in this body, so field values depend on what the base constructor does
        /// with recordNumber and the flag.
        /// </summary>
        public YapDigiPresetKeyFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        /// <summary>
        /// Same as the two-argument form but also passes the corrupted flag to the base; again no
        /// Reset runs here.
        /// </summary>
        public YapDigiPresetKeyFile(int recordNumber, bool flagForDeleting, bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted)
        {
        }

        /// <summary>
        /// Reset runs first so unset fields get defaults. The values then go through the validating
        /// setters, so a presetNumber below 1, a negative presetKeySwitch or a null presetName
        /// throws. The status is written straight to its field, so any enum value is kept.
        /// </summary>
        public YapDigiPresetKeyFile(int presetNumber, int presetKeySwitch,
            YapPresetStatusTypes presetStatus, string presetName)
        {
            Reset();
            this.PresetNumber = presetNumber;
            this.PresetKeySwitch = presetKeySwitch;
            this.m_presetType = presetStatus;
            this.PresetName = presetName;
        }

        /// <summary>
        /// Builds a PLU key by storing the PLU number in the shared switch field and forcing the
        /// status to PLUKey. For example, (5, 1200, name) gives preset 5, whose PresetKeySwitch
        /// reads 1200 and whose PresetKeyFunction reads Clear.
        /// </summary>
        public YapDigiPresetKeyFile(int presetNumber, int pluNumber, string presetName)
        {
            Reset();
            this.PresetNumber = presetNumber;
            this.PresetKeySwitch = pluNumber;
            this.m_presetType = YapPresetStatusTypes.PLUKey;
            this.PresetName = presetName;
        }

        /// <summary>
        /// Stores the enum's numeric value in the switch field and sets the status to FunctionKey,
        /// which is what lets PresetKeyFunction read it back. A function whose numeric value is
        /// negative is rejected by the PresetKeySwitch check.
        /// </summary>
        public YapDigiPresetKeyFile(int presetNumber, YapPresetFunctionTypes presetKeyFunction, string presetName)
        {
            Reset();
            this.PresetNumber = presetNumber;
            this.PresetKeySwitch = (int)presetKeyFunction;
            this.PresetStatus = YapPresetStatusTypes.FunctionKey;
            this.PresetName = presetName;
        }

        /// <summary>
        /// XmlIgnore keeps this out of XML because it only mirrors PresetNumber. The getter returns
        /// the preset number, and the setter goes through PresetNumber, so a record number must be
        /// positive.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override int RecordNumber
        {
            get
            {
                return this.m_presetNumber;
            }
            protected set
            {
                PresetNumber = value;
            }
        }

        /// <summary>
        /// Backs both PresetNumber and RecordNumber; only Reset can set it to 0.
        /// </summary>
        private int m_presetNumber;
        public int PresetNumber
        {
            get
            {
                return this.m_presetNumber;
            }
            set
            {
                // Only numbers of 1 and up are kept. The exception reports this.RecordNumber,
                // which still holds the old preset number at that point, so a failed first set on
                // a fresh key reports record 0.
                if (value > 0)
                {
                    this.m_presetNumber = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "PresetNumber");
                }
            }
        }

        /// <summary>
        /// One integer shared by PresetKeySwitch and PresetKeyFunction. It holds a PLU number for
        /// PLU keys or a function code for function keys, and PresetStatus decides how it is read.
        /// </summary>
        private int m_presetKeySwitch;
        public YapPresetFunctionTypes PresetKeyFunction
        {
            get
            {
                // The stored value is read as a function only for function keys; for any other
                // status the getter returns Clear whatever is stored.
                if (this.m_presetType == YapPresetStatusTypes.FunctionKey)
                {
                    return (YapPresetFunctionTypes)this.m_presetKeySwitch;
                }
                else
                {
                    return YapPresetFunctionTypes.Clear;
                }
            }
            // Writes the enum's numeric value without the negative check that PresetKeySwitch
            // makes and without changing the status. On a PLU key this overwrites the PLU number
            // while the getter keeps returning Clear.
            set
            {
                this.m_presetKeySwitch = (int)value;
            }
        }

        public int PresetKeySwitch
        {
            get
            {
                return this.m_presetKeySwitch;
            }
            set
            {
                // Zero and positive values are kept; -1 and below throw. Most integer fields in
                // this class follow the same rule.
                if (value > -1)
                {
                    this.m_presetKeySwitch = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "PresetKeySwitch");
                }
            }
        }

        /// <summary>
        /// Backs PresetStatus, not PresetType; the two field names differ only in the case of one
        /// letter.
        /// </summary>
        private YapPresetStatusTypes m_presetType;
        public YapPresetStatusTypes PresetStatus
        {
            get
            {
                return this.m_presetType;
            }
            set
            {
                this.m_presetType = value;
            }
        }

        private int m_PresetCSize;
        public int PresetCSize
        {
            get
            {
                return this.m_PresetCSize;
            }
            set
            {
                if (value > -1)
                {
                    this.m_PresetCSize = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "PresetCSize");
                }
            }
        }

        private string m_presetName;
        public string PresetName
        {
            get
            {
                return this.m_presetName;
            }
            set
            {
                // Null is rejected, but an empty string passes, and an empty string is the value
                // Reset gives it.
                if (value != null)
                {
                    this.m_presetName = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "PresetName");
                }
            }
        }

        private int m_PresetRefererToFile;
        public int PresetRefererToFile
        {
            get
            {
                return this.m_PresetRefererToFile;
            }
            set
            {
                if (value > -1)
                {
                    this.m_PresetRefererToFile = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "PresetRefererToFile");
                }
            }
        }

        private double m_PresetButtonWidth;
        public double PresetButtonWidth
        {
            get
            {
                return this.m_PresetButtonWidth;
            }
            set
            {
                // The bound is strictly greater than -1.0, so a fraction such as -0.5 is accepted
                // while -1.0 itself throws; the height setter uses the same bound.
                if (value > -1.0)
                {
                    this.m_PresetButtonWidth = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "PresetButtonWidth");
                }
            }
        }

        private double m_PresetButtonHeight;
        public double PresetButtonHeight
        {
            get
            {
                return this.m_PresetButtonHeight;
            }
            set
            {
                if (value > -1.0)
                {
                    this.m_PresetButtonHeight = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "PresetButtonHeight");
                }
            }
        }

        private string m_SystemFile;
        public string SystemFile
        {
            get
            {
                return this.m_SystemFile;
            }
            set
            {
                // Like PresetName, this accepts an empty string but not null.
                if (value != null)
                {
                    this.m_SystemFile = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "SystemFile");
                }
            }
        }

        private int m_Border;
        public int Border
        {
            get
            {
                return this.m_Border;
            }
            set
            {
                if (value > -1)
                {
                    this.m_Border = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "Border");
                }
            }
        }

        private int m_ImageNumber;
        public int ImageNumber
        {
            get
            {
                return this.m_ImageNumber;
            }
            set
            {
                if (value > -1)
                {
                    this.m_ImageNumber = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "ImageNumber");
                }
            }
        }

        private int m_DisplayNumber;
        public int DisplayNumber
        {
            get
            {
                return this.m_DisplayNumber;
            }
            set
            {
                if (value > -1)
                {
                    this.m_DisplayNumber = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "DisplayNumber");
                }
            }
        }

        private YapPresetColorTypes m_PresetColor;
        public YapPresetColorTypes PresetColor
        {
            get
            {
                return this.m_PresetColor;
            }
            set
            {
                this.m_PresetColor = value;
            }
        }

        private int m_PageNumber;
        public int PageNumber
        {
            get
            {
                return this.m_PageNumber;
            }
            set
            {
                if (value > -1)
                {
                    this.m_PageNumber = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "PageNumber");
                }
            }
        }

        private int m_PositionX;
        public int PositionX
        {
            get
            {
                return this.m_PositionX;
            }
            set
            {
                if (value > -1)
                {
                    this.m_PositionX = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "PositionX");
                }
            }
        }

        private int m_PositionY;
        public int PositionY
        {
            get
            {
                return this.m_PositionY;
            }
            set
            {
                if (value > -1)
                {
                    this.m_PositionY = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "PositionY");
                }
            }
        }

        private int m_GroupNumber;
        public int GroupNumber
        {
            get
            {
                return this.m_GroupNumber;
            }
            set
            {
                if (value > -1)
                {
                    this.m_GroupNumber = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "GroupNumber");
                }
            }
        }

        private int m_KeyboardNumber;
        public int KeyboardNumber
        {
            get
            {
                return this.m_KeyboardNumber;
            }
            set
            {
                if (value > -1)
                {
                    this.m_KeyboardNumber = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "KeyboardNumber");
                }
            }
        }

        /// <summary>
        /// Backs the YapPresetTypes kind, which is separate from the status held in m_presetType.
        /// It is set without checks.
        /// </summary>
        private YapPresetTypes m_PresetType;
        public YapPresetTypes PresetType
        {
            get
            {
                return this.m_PresetType;
            }
            set
            {
                this.m_PresetType = value;
            }
        }

        /// <summary>
        /// Assigns the backing fields directly and skips the setters, which is how the preset
        /// number can become 0 even though PresetNumber rejects 0. CustomFunctionCode is not
        /// touched, so it keeps its value across a Reset.
        /// </summary>
        public override void Reset()
        {
            // 0 marks a key with no preset number yet; assigning 0 back through PresetNumber would
            // throw.
            this.m_presetNumber = 0;
            this.m_presetKeySwitch = 0;
            this.m_presetType = YapPresetStatusTypes.PLUKey;
            this.m_PresetCSize = 0;
            this.m_presetName = string.Empty;
            this.m_PresetRefererToFile = 0;
            this.m_PresetButtonWidth = 0;
            this.m_PresetButtonHeight = 0;
            this.m_SystemFile = string.Empty;
            this.m_Border = 0;
            this.m_ImageNumber = 0;
            this.m_DisplayNumber = 0;
            this.m_PresetColor = YapPresetColorTypes.MediumGray;
            this.m_PageNumber = 0;
            this.m_PositionX = 0;
            this.m_PositionY = 0;
            this.m_GroupNumber = 0;
            this.m_KeyboardNumber = 0;
            this.m_PresetType = YapPresetTypes.Normal;
        }

        /// <summary>
        /// Code of the custom function a function key runs.
        /// </summary>
        public string CustomFunctionCode { get; set; }
    }
}
