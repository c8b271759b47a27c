/*
 * Holds an allergen text record: the original text and its replacement, the font, size, character
 * size and style used to print it, and an HTML version of the text. The allergen number serves as
 * the record number and must be positive; the font size may be zero or more, and the four string
 * properties refuse null. Reset gives empty strings, size 0, character size M3 and underline
 * style, and the parameterized constructors run that Reset before setting the number.
 */
using System;
using System.Xml.Serialization;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiFiles.Exceptions;

namespace Synenia.Driver.YapDigiFiles
{
    [Serializable]
    public class YapDigiAllergenFile : YapDigiAbstractFile
    {
        private int _allergenNumber;
        private string _originalText;
        private string _replaceText;
        private string _font;
        private int _fontSize;
        private YapFontSizeTypes _characterSize;
        private YapFontStyleTypes _fontStyle;
        private string _htmlText;


        /// <summary>
        /// Runs Reset so the strings start empty rather than null, and the getters never hand out
        /// null.
        /// </summary>
        public YapDigiAllergenFile()
        {
            Reset();
        }


        /// <summary>
        /// Because Reset runs first, a new record gets the default font settings and only the
        /// number and deletion flag come from the arguments; a number of 0 or less throws.
        /// </summary>
        public YapDigiAllergenFile(int recordNumber, bool flagForDeleting) : base(recordNumber, flagForDeleting) { }
        public YapDigiAllergenFile(int recordNumber, bool flagForDeleting, bool isCorrupted) : base(recordNumber, flagForDeleting, isCorrupted) { }


        [XmlIgnore]
        public override int RecordNumber
        {
            get { return _allergenNumber; }
            protected set { AllergenNumber = value; }
        }

        public int AllergenNumber
        {
            get { return _allergenNumber; }
            set
            {
                // Requires 1 or more; the exception names this record type and the number held
                // before the assignment, which is 0 on a freshly reset record.
                if (value > 0)
                {
                    _allergenNumber = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "AllergenNumber");
                }
            }
        }
        
        public string OriginalText
        {
            get { return _originalText; }
            set
            {
                if (value != null)
                {
                    _originalText = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "OriginalText");
                }
            }
        }

        public string ReplaceText
        {
            get { return _replaceText; }
            set
            {
                if (value != null)
                {
                    _replaceText = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "ReplaceText");
                }
            }
        }

        public string Font
        {
            get { return _font; }
            set
            {
                if (value != null)
                {
                    _font = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "Font");
                }
            }
        }

        public int FontSize
        {
            get { return _fontSize; }
            set
            {
                // Zero is accepted alongside positive sizes, and it is also the reset value.
                if (value > -1)
                {
                    _fontSize = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "FontSize");
                }
            }
        }

        /// <summary>
        /// No range check: any value of the enum type, including a cast integer, is stored as
        /// given.
        /// </summary>
        public YapFontSizeTypes CharacterSize
        {
            get { return _characterSize; }
            set { _characterSize = value; }
        }
        
        public YapFontStyleTypes FontStyle
        {
            get { return _fontStyle; }
            set { _fontStyle = value; }
        }

        public string HTMLText
        {
            get { return _htmlText; }
            set
            {
                if (value != null)
                {
                    _htmlText = value;
                }
                else
                {
                    throw new YapDigiFileInvalidFieldValueException(this.GetType().Name, this.RecordNumber, "HTMLText");
                }
            }
        }


        public override void Reset()
        {
            _allergenNumber = 0;
            _originalText = String.Empty;
            _replaceText = String.Empty;
            _font = String.Empty;
            _fontSize = 0;
            _characterSize = YapFontSizeTypes.M3;
            _fontStyle = YapFontStyleTypes.Underline;
            _htmlText = String.Empty;
        }
    }
}
