using Synenia.Driver.YapDataInterface.DataObjects;

namespace Synenia.Driver.YapDataInterface.DataObjects
{
    /// <summary>
    /// Holds one piece of text with the name of the font to print it in. Both values are plain
    /// strings with no checks.
    /// </summary>
    public class YapDataTextAndFont : IYapDataTextAndFont
    {
        #region Properties

        private string _font;

        private string _text;

        #endregion

        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the <see cref="YapDataTextAndFont" /> class.
        /// </summary>
        public YapDataTextAndFont()
        {
            // Defaults to empty strings so a new instance never returns null from Font or Text.
            this._font = string.Empty;
            this._text = string.Empty;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="YapDataTextAndFont" /> class.
        /// </summary>
        /// <param name="Font">Name of the font to use.</param>
        /// <param name="Text">Text to use.</param>
        public YapDataTextAndFont(string Font, string Text)
        {
            // Values are stored as given; passing null here leaves the property null, unlike the
            // parameterless constructor.
            this._font = Font;
            this._text = Text;
        }

        #endregion

        #region Public Properties

        /// <summary>
        ///     Gets and sets the name of the font to use.
        /// </summary>
        public string Font
        {
            get { return this._font; }
            set { this._font = value; }
        }

        /// <summary>
        ///     Gets and sets the text to use.
        /// </summary>
        public string Text
        {
            get { return this._text; }
            set { this._text = value; }
        }

        #endregion
    }
}
