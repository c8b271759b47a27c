/*
 * Holds one print-format record with a positive number, which also serves as RecordNumber, and a
 * list of linked text numbers. The parameterless constructor ends with twenty zero entries from
 * Reset, while the numbered constructors leave an empty list.
 */
using System;
using System.Collections.Generic;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    [Serializable]
    public class YapDigiPrintFormat3File : YapDigiAbstractFile
    {
        public YapDigiPrintFormat3File()
        {
            this.LinkedTexts = new List<int>();
            Reset();
        }

        public YapDigiPrintFormat3File(int recordNumber, bool flagForDeleting)
            : base(recordNumber, flagForDeleting)
        {
            // This runs after the base constructor, so the list here ends up empty unless it is
            // filled later.
            this.LinkedTexts = new List<int>();
        }

        public YapDigiPrintFormat3File(int recordNumber, bool flagForDeleting, bool isCorrupted)
            : base(recordNumber, flagForDeleting, isCorrupted)
        {
            this.LinkedTexts = new List<int>();
        }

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

        /// <summary>
        /// A public field, so callers can replace or resize it; nothing enforces the twenty-slot
        /// layout that Reset builds.
        /// </summary>
        public List<int> LinkedTexts;

        public override void Reset()
        {
            // A new list is assigned rather than the old one being cleared, so any other holder of
            // the old list still sees its former contents.
            this.LinkedTexts = new List<int>();
            for (int i = 0; i < 20; i++)
            {
                this.LinkedTexts.Add(0);
            }

            this.m_printFormatNumber = 0;
        }
    }
}
