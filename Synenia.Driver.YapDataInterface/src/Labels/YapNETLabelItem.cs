/*
 * Holds the settings of one label item as plain properties over private fields, used through
 * IYapNETLabelItem. No property checks or converts its value, so any value is stored as given,
 * including null for a string or for the list. The constructor gives every field a start value, so
 * a new item reads as empty strings, zeros, false flags, set barcode options and an empty text
 * list.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects;
using Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items;
using Synenia.Driver.YapDataInterface.Enums;

namespace Labels
{
	internal class YapNETLabelItem : IYapNETLabelItem
	{
		private string _Alignment;

		private int _Angle;

		private string _FieldName;

		private string _Font;

		private int _FrameBorder;

		private double _FrameHeight;

		private double _FrameWidth;

		/// <summary>
		/// ImageNumber, NumberOfDigits and FontPriority hold numbers as strings; nothing here
		/// parses them, and they start as "0" rather than as an empty string.
		/// </summary>
		private string _ImageNumber;

		private string _NumberOfDigits;

		private string _Status;

		/// <summary>
		/// Kept as a mutable List: the getter hands back this same instance, so adding to TextList
		/// changes this item directly.
		/// </summary>
		private List<IYapDataTextAndFont> _TextList;

		private double _X;

		private double _Y;

		private YapBarcodeSegmentTypes _BarcodeSegmentType;

		private YapBarcodeSizesTypes _BarcodeSizesType;

		private int _CharMargin;

		private int _LineMargin;

		private string _FontPriority;

		private bool _Linerless;

		private bool _IgnoreLinefeed;

		private bool _PrintCharSeparatorAtLineEnd;

		private bool _WordWrap;

		private string _CharSeparator;

		public string Alignment
		{
			get
			{
				return _Alignment;
			}
			set
			{
				_Alignment = value;
			}
		}

		public int Angle
		{
			get
			{
				return _Angle;
			}
			set
			{
				_Angle = value;
			}
		}

		public string FieldName
		{
			get
			{
				return _FieldName;
			}
			set
			{
				_FieldName = value;
			}
		}

		public string Font
		{
			get
			{
				return _Font;
			}
			set
			{
				_Font = value;
			}
		}

		public int FrameBorder
		{
			get
			{
				return _FrameBorder;
			}
			set
			{
				_FrameBorder = value;
			}
		}

		public double FrameHeight
		{
			get
			{
				return _FrameHeight;
			}
			set
			{
				_FrameHeight = value;
			}
		}

		public double FrameWidth
		{
			get
			{
				return _FrameWidth;
			}
			set
			{
				_FrameWidth = value;
			}
		}

		public string ImageNumber
		{
			get
			{
				return _ImageNumber;
			}
			set
			{
				_ImageNumber = value;
			}
		}

		public string NumberOfDigits
		{
			get
			{
				return _NumberOfDigits;
			}
			set
			{
				_NumberOfDigits = value;
			}
		}

		public string Status
		{
			get
			{
				return _Status;
			}
			set
			{
				_Status = value;
			}
		}

		public List<IYapDataTextAndFont> TextList
		{
			get
			{
				return _TextList;
			}
			// Replaces the whole list reference; a list passed in is shared with the caller, not
			// copied.
			set
			{
				_TextList = value;
			}
		}

		public double X
		{
			get
			{
				return _X;
			}
			set
			{
				_X = value;
			}
		}

		public double Y
		{
			get
			{
				return _Y;
			}
			set
			{
				_Y = value;
			}
		}

		public YapBarcodeSegmentTypes BarcodeSegmentType
		{
			get
			{
				return _BarcodeSegmentType;
			}
			set
			{
				_BarcodeSegmentType = value;
			}
		}

		public YapBarcodeSizesTypes BarcodeSizesType
		{
			get
			{
				return _BarcodeSizesType;
			}
			set
			{
				_BarcodeSizesType = value;
			}
		}

		public int CharMargin
		{
			get
			{
				return _CharMargin;
			}
			set
			{
				_CharMargin = value;
			}
		}

		public int LineMargin
		{
			get
			{
				return _LineMargin;
			}
			set
			{
				_LineMargin = value;
			}
		}

		public string FontPriority
		{
			get
			{
				return _FontPriority;
			}
			set
			{
				_FontPriority = value;
			}
		}

		public bool Linerless
		{
			get
			{
				return _Linerless;
			}
			set
			{
				_Linerless = value;
			}
		}

		public bool IgnoreLinefeed
		{
			get
			{
				return _IgnoreLinefeed;
			}
			set
			{
				_IgnoreLinefeed = value;
			}
		}

		public bool PrintCharSeparatorAtLineEnd
		{
			get
			{
				return _PrintCharSeparatorAtLineEnd;
			}
			set
			{
				_PrintCharSeparatorAtLineEnd = value;
			}
		}

		public bool WordWrap
		{
			get
			{
				return _WordWrap;
			}
			set
			{
				_WordWrap = value;
			}
		}

		public string CharSeparator
		{
			get
			{
				return _CharSeparator;
			}
			set
			{
				_CharSeparator = value;
			}
		}

		public YapNETLabelItem()
		{
			// Text settings start empty rather than null, so a new item's strings can be read or
			// joined without null checks.
			_Angle = 0;
			_Alignment = "";
			// Both barcode enums are set to named members, so the start value does not depend on
			// which member the enum numbers zero.
			_BarcodeSegmentType = YapBarcodeSegmentTypes.Two;
			_BarcodeSizesType = YapBarcodeSizesTypes.Standard;
			_CharMargin = 0;
			_FieldName = "";
			_FrameHeight = 0.0;
			_FrameWidth = 0.0;
			_ImageNumber = "0";
			_LineMargin = 0;
			_Linerless = false;
			_NumberOfDigits = "0";
			_Status = "";
			// Each item gets its own new list, so two items share text entries only if a caller
			// assigns the same list to both.
			_TextList = new List<IYapDataTextAndFont>();
			_X = 0.0;
			_Y = 0.0;
			_FrameBorder = 0;
			_FontPriority = "0";
			_Font = "";
			_Linerless = false;
			_CharSeparator = "";
			_WordWrap = false;
			_PrintCharSeparatorAtLineEnd = false;
			_IgnoreLinefeed = false;
		}
	}
}
