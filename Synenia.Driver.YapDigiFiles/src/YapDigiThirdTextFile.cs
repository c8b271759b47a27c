/*
 * Models a text record made of a positive text number and a list of device strings. Reset empties
 * both, and the record-number constructors call it before setting the key through TextNumber. A
 * zero or negative key throws YapDigiFileInvalidFieldValueException, and so does assigning a null
 * list. As a result, TextNames is never null.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    [Serializable]
    public class YapDigiThirdTextFile : YapDigiAbstractFile
    {
        private int _textNumber;
        private List<YapDigiDeviceString> _textNames;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiThirdTextFile() { Reset(); }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiThirdTextFile(int recordNumber, bool flagForDeleting)
          : base(recordNumber, flagForDeleting) { Reset(); RecordNumber = recordNumber; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public YapDigiThirdTextFile(int recordNumber, bool flagForDeleting, bool isCorrupted)
          : base(recordNumber, flagForDeleting, isCorrupted) { Reset(); RecordNumber = recordNumber; }

        /// <summary>
        /// The record key and TextNumber are one value. Writing either runs the same positive
        /// check.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override int RecordNumber { [MethodImpl(MethodImplOptions.NoInlining)]get { return _textNumber; } [MethodImpl(MethodImplOptions.NoInlining)]protected set { TextNumber = value; } }

        public int TextNumber
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _textNumber; }

            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                // For example, TextNumber = 0 throws and the existing number stays. The exception
                // names the record by that existing number.
                if (value > 0) _textNumber = value;
                else throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "TextNumber");
            }
        }

        public List<YapDigiDeviceString> TextNames
        {
            // The stored list is returned directly, so edits through the getter change this
            // record.
            [MethodImpl(MethodImplOptions.NoInlining)]get { return _textNames; }

            [MethodImpl(MethodImplOptions.NoInlining)]set
            {
                // The incoming list is stored by reference; later changes the caller makes to it
                // show up here.
                if (value != null) _textNames = value;
                else throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "TextNames");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Reset()
        {
            _textNumber = 0;
            // Reset replaces the list with a new empty one instead of clearing the old one, which
            // leaves lists handed out earlier unchanged.
            _textNames = new List<YapDigiDeviceString>();
        }
    }
}
