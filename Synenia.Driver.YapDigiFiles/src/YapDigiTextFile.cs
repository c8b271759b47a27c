/*
 * Models a text record with a positive text number, a label type and a list of device strings.
 * Reset clears all three, and the record-number constructors call it before assigning the key so
 * the key is not wiped afterwards. The key is written only through TextNumber, which rejects
 * values of zero or below, and TextNames rejects null, so the list is never null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    [Serializable]
    public class YapDigiTextFile : YapDigiAbstractFile
    {
        private int _textNumber;
        private YapLabelTypes _labelNumber;
        private List<YapDigiDeviceString> _textNames;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiTextFile() { Reset(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiTextFile(int recordNumber, bool flagForDeleting)
          : base(recordNumber, flagForDeleting) { Reset(); RecordNumber = recordNumber; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiTextFile(int recordNumber, bool flagForDeleting, bool isCorrupted)
          : base(recordNumber, flagForDeleting, isCorrupted) { Reset(); RecordNumber = recordNumber; }

        /// <summary>
        /// RecordNumber is a second name for the text number, and its setter runs the same positive
        /// check.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override int RecordNumber { [MethodImpl(MethodImplOptions.NoInlining)]get { return _textNumber; } [MethodImpl(MethodImplOptions.NoInlining)]protected set { TextNumber = value; } }

        public int TextNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _textNumber; }

            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                // A failed assignment keeps the old number, and the exception reports that old
                // number.
                if (value > 0) _textNumber = value;
                else throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "TextNumber");
            }
        }

        /// <summary>
        /// The label type is stored without validation and starts as Unknown after Reset.
        /// </summary>
        public YapLabelTypes TextLabelNumber { [MethodImpl(MethodImplOptions.NoInlining)]get { return _labelNumber; } [MethodImpl(MethodImplOptions.NoInlining)]set { _labelNumber = value; } }

        public List<YapDigiDeviceString> TextNames
        {
            // The getter hands out the stored list itself, so callers that add or remove names
            // change this record directly.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _textNames; }

            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                // A non-null list is kept by reference, not copied; null throws and the current
                // list stays.
                if (value != null) _textNames = value;
                else throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "TextNames");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset()
        {
            _textNumber = 0;
            _labelNumber = YapLabelTypes.Unknown;
            // Reset installs a fresh list, so a list a caller took earlier is no longer attached
            // to this record.
            _textNames = new List<YapDigiDeviceString>();
        }
    }
}
