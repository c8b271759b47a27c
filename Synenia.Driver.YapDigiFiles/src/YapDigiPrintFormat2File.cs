/*
 * Holds one print-format record with a number, a name and an integer status. The number also
 * serves as the base class's RecordNumber and must be positive when set, while the name and status
 * are stored as given. Reset restores number 0, status 14 and an empty name.
 */
using System;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    [Serializable]
    public class YapDigiPrintFormat2File : YapDigiAbstractFile
    {
        public YapDigiPrintFormat2File()
        {
            Reset();
        }

        public YapDigiPrintFormat2File(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
        }

        public YapDigiPrintFormat2File(int recordNumber, bool flagForDeleting, bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted)
        {
        }

        /// <summary>
        /// XmlIgnore keeps this out of XML because it mirrors PrintFormatNumber. Setting it goes
        /// through that property's positive check, so 0 or a negative value throws.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public override int RecordNumber
        {
            get
            {
                return this.m_printFormatNumber;
            }
            protected set
            {
                PrintFormatNumber = value;
            }
        }

        private int m_printFormatNumber;
        public int PrintFormatNumber
        {
            get
            {
                return this.m_printFormatNumber;
            }
            set
            {
                if (value > 0)
                {
                    this.m_printFormatNumber = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "PrintFormatNumber");
                }
            }
        }

        private string m_Name;
        public string Name
        {
            get
            {
                return this.m_Name;
            }
            // Unlike the number, the name is stored without checks, including null.
            set
            {
                this.m_Name = value;
            }
        }
        private int m_Status;
        public int Status
        {
            get
            {
                return this.m_Status;
            }
            set
            {
                this.m_Status = value;
            }
        }

        /// <summary>
        /// Writes the fields directly, so the number can return to 0, which the PrintFormatNumber
        /// setter would reject.
        /// </summary>
        public override void Reset()
        {
            this.m_printFormatNumber = 0;
            this.m_Status = 14;

            this.m_Name = string.Empty;
        }
    }
}
