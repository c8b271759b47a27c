/*
 * Holds an advertisement record: a positive number that doubles as the record number, a label type
 * and a list of device strings for its names. Setters reject a number below 1 and a null name list
 * with the invalid field value exception.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    [Serializable]
    public class YapDigiAdvertisementFile : YapDigiAbstractFile
    {
        private int _advertisementNumber;
        private YapLabelTypes _advertisementLabelNumber;
        private List<YapDigiDeviceString> _advertisementNames;


        /// <summary>
        /// Reset sets number 0, label Unknown and an empty name list; 0 is a value the number
        /// setter itself would reject.
        /// </summary>
        public YapDigiAdvertisementFile()
        {
            Reset();
        }


        /// <summary>
        /// For example, (5, true) resets the fields, sets AdvertisementNumber to 5 and flags the
        /// record for deletion; (0, false) throws from the setter.
        /// </summary>
        public YapDigiAdvertisementFile(int recordNumber, bool flagForDeleting) : base(recordNumber, flagForDeleting) { }
        public YapDigiAdvertisementFile(int recordNumber, bool flagForDeleting, bool isCorrupted) : base(recordNumber, flagForDeleting, isCorrupted) { }


        [XmlIgnore]
        public override int RecordNumber
        {
            get { return _advertisementNumber; }
            protected set { AdvertisementNumber = value; }
        }

        public int AdvertisementNumber
        {
            get { return _advertisementNumber; }
            set
            {
                if (value > 0)
                {
                    _advertisementNumber = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "AdvertisementNumber");
                }
            }
        }

        public YapLabelTypes AdvertisementLabelNumber
        {
            get { return _advertisementLabelNumber; }
            set { _advertisementLabelNumber = value; }
        }

        public List<YapDigiDeviceString> AdvertisementNames
        {
            get { return _advertisementNames; }
            set
            {
                if (value != null)
                {
                    _advertisementNames = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "AdvertisementNames");
                }
            }
        }


        public override void Reset()
        {
            _advertisementNumber = 0;
            _advertisementLabelNumber = YapLabelTypes.Unknown;
            _advertisementNames = new List<YapDigiDeviceString>();
        }
    }
}
