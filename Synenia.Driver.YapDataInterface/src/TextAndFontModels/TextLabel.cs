using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;

namespace TextAndFontModels
{
    /// <summary>
    /// Holds a label as an ordered list of text-and-font entries, plus a label number and an index
    /// number.
    /// </summary>
    class TextLabel : IYapDataTextAndFontLabel
    {
        #region Properties

        private string _labelNumber;

        private int _number;

        private List<IYapDataTextAndFont> _textList;

        #endregion

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="TextLabel" /> class.
        /// </summary>
        public TextLabel()
        {
            this._labelNumber = "";
            // Starts with an empty list so TextList is not null on a new instance, though the
            // setter accepts null.
            this._textList = new List<IYapDataTextAndFont>();
            // -1 marks an index that has not been set yet.
            this._number = -1;
        }

        #endregion

        #region Public Properties

        /// <summary>
        ///     Gets or sets the label number of the list.
        /// </summary>
        public string LabelNumber
        {
            get { return this._labelNumber; }
            set { this._labelNumber = value; }
        }

        /// <summary>
        ///     Gets and sets the label index number of the list.
        /// </summary>
        public int Number
        {
            get { return this._number; }
            set { this._number = value; }
        }

        /// <summary>
        ///     Gets and sets the list of texts and fonts for this label.
        /// </summary>
        public List<IYapDataTextAndFont> TextList
        {
            // Returns the stored list itself, so callers can change the label's entries directly.
            get { return this._textList; }
            set { this._textList = value; }
        }

        #endregion
    }
}
