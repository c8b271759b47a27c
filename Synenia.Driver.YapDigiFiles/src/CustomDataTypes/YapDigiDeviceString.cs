/*
 * Pairs a text value with a font size in a serializable object; the parameterless constructor
 * takes Reset's defaults, and ToString gives back only the text.
 */
using System;

using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.YapDigiFiles.CustomDataTypes
{
  [Serializable()]
  public class YapDigiDeviceString
  {
    #region Private Members
    string _text;
    YapFontSizeTypes _fontSize;
    #endregion Private Members

    #region Construction
    public YapDigiDeviceString()
    {
      // Sharing Reset keeps new objects and reset ones at the same empty-text, S1 state.
      Reset();
    }

    public YapDigiDeviceString(
      string text,
      YapFontSizeTypes fontSize
    )
    {
      _text = text;
      _fontSize = fontSize;
    }
    #endregion Construction

    #region Public Properties
    public string Text { get { return _text; } set { _text = value; } }
    public YapFontSizeTypes FontSize { get { return _fontSize; } set { _fontSize = value; } }
    #endregion Public Properties

    #region Public Functions
    public override string ToString()
    {
      // The font size is left out, and a null text given to the constructor or setter comes back
      // as null.
      return _text;
    }

    public void Reset()
    {
      _text = String.Empty;
      _fontSize = YapFontSizeTypes.S1;
    }
    #endregion Public Functions
  }
}
