/*
 * Holds a nutrition print format record: a positive format number, used as the record number, and
 * the list of print format fields that belong to it. Reset sets the number to 0 and an empty field
 * list, and the setters throw the invalid field value exception for a number below 1 or a null
 * list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    [Serializable]
    public class YapDigiFlexiNutritionPrintFormatFile : YapDigiAbstractFile
    {
        private int _printFormatNumber;
        private List<YapDigiPrintFormatField> _fields;


        public YapDigiFlexiNutritionPrintFormatFile()
        {
            Reset();
        }


        /// <summary>
        /// Reset clears the field list before the number is assigned, so records built this way
        /// start with no fields.
        /// </summary>
        public YapDigiFlexiNutritionPrintFormatFile(int recordNumber, bool flagForDeleting) : base(recordNumber, flagForDeleting) { }
        public YapDigiFlexiNutritionPrintFormatFile(int recordNumber, bool flagForDeleting, bool isCorrupted) : base(recordNumber, flagForDeleting, isCorrupted) { }


        [XmlIgnore]
        public override int RecordNumber
        {
            get { return _printFormatNumber; }
            protected set { PrintFormatNumber = value; }
        }

        public int PrintFormatNumber
        {
            get { return _printFormatNumber; }
            set
            {
                if (value > 0)
                {
                    _printFormatNumber = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "PrintFormatNumber");
                }
            }
        }

        /// <summary>
        /// The given list is stored itself, so later changes by the caller show up in this record.
        /// </summary>
        public List<YapDigiPrintFormatField> Fields
        {
            get { return _fields; }
            set
            {
                if (value != null)
                {
                    _fields = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "Fields");
                }
            }
        }


        public override void Reset()
        {
            _printFormatNumber = 0;
            _fields = new List<YapDigiPrintFormatField>();
        }
    }
}
