/*
 * Represents one scroll sequence record: a positive sequence number that doubles as the record
 * number, plus a non-null list of scroll texts. Both public setters validate and throw
 * YapDigiFileInvalidFieldValueException with the field's name. Reset writes the backing fields
 * directly, so it can set the number to 0 without throwing.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    [Serializable()]
    public class YapDigiScrollSequenceFile : YapDigiAbstractFile
    {
        #region Attributes

        private int _ScrollSequenceNumber;
        private List<YapDigiScrollText> _ScrollTexts;

        #endregion

        #region Properties

        [XmlIgnore]
        public override int RecordNumber
        {
            get { return _ScrollSequenceNumber; }
            // Routes through ScrollSequenceNumber, so the positive-number check also guards
            // RecordNumber.
            protected set { ScrollSequenceNumber = value; }
        }

        public int ScrollSequenceNumber
        {
            get { return _ScrollSequenceNumber; }
            set
            {
                if (value > 0)
                {
                    _ScrollSequenceNumber = value;
                }
                else
                {
                    // The exception carries the current, still unchanged number; for example,
                    // setting 0 on record 4 reports record 4.
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "ScrollSequenceNumber");
                }
            }
        }

        public List<YapDigiScrollText> ScrollTexts
        {
            get { return _ScrollTexts; }
            set
            {
                // Only null is rejected, so an empty list is accepted. The list object itself is
                // stored, so later changes the caller makes to it show up here.
                if (value != null)
                {
                    _ScrollTexts = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "ScrollTexts");
                }
            }
        }

        #endregion

        #region Constructors

        public YapDigiScrollSequenceFile()
            : base()
        {
            this.Reset();
        }

        public YapDigiScrollSequenceFile(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        public YapDigiScrollSequenceFile(int recordNumber, bool flagForDeleting, bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted)
        {
        }

        #endregion

        public override void Reset()
        {
            // The backing fields are set directly because the property setter would throw on 0.
            this._ScrollSequenceNumber = 0;
            this._ScrollTexts = new List<YapDigiScrollText>() { };
        }

    }
}
