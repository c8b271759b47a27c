/*
 * Holds one item record sent to a scale as plain settable properties, nearly all of them strings,
 * plus a list of ingredient lines (Skladniki) and one boolean flag. The constructor sets every
 * string to empty and the list to a new empty list. This lets RecordSize work on a fresh object.
 * RecordSize adds up the lengths of all strings and list entries, plus one for a terminator, so
 * the result changes whenever any property is reassigned.
 */
using System;
using System.Collections.Generic;
using Synenia.Driver.YapDataInterface.DataObjects.Brarito;

namespace ScaleItems
{
	/// <summary>
	/// Obiekt danych InScales_T.
	/// </summary>
	internal class ScaleItem : IYapLanvovo_InScales
	{
		#region <<--- Pola prywatne - Private fields --->>
		/// <summary>
		/// Every string field below starts empty in the constructor and is read by RecordSize
		/// through Length. Setting one to null through its property makes RecordSize throw
		/// NullReferenceException.
		/// </summary>
		private String _EanCode;
		private String _InfoLN1;
		private String _InfoLN2;
		private String _InfoLN3;
		private String _InfoLN4;
		private String _InfoLN5;
		/// <summary>
		/// Kod wyrobu
		/// </summary>
		private String _ItemCode;
		/// <summary>
		/// Typ kodu wyrobu
		/// </summary>
		private String _ItemCodeType;
		private String _ItemGroup;
		private String _ItemName;
		private String _ItemType;
		private String _NotForSale;
		private String _NumberDays;
		private String _SellingPrice;
		/// <summary>
		/// RecordSize adds each entry's length, so neither the list nor any element may be null
		/// when the size is read.
		/// </summary>
		private List<String> _Skladniki;
		private String _StdUnitMeasure;
		private String _TypeLabel;
		private String _UnitMeasure;
		private String _UnitPrice;
		private String _UpdateType;
		/// <summary>
		/// The only field RecordSize leaves out; a bool adds nothing to the sum.
		/// </summary>
		private bool _Pochodzenie;
		#endregion		

		#region <<--- Właściwości - Propeties --->>
		/// <summary>
		/// EanCode
		/// </summary>
		public String EanCode
		{ get { return _EanCode; } set { this._EanCode = value; } }
		/// <summary>
		/// InfoLN1
		/// </summary>
		public String InfoLN1
		{ get { return _InfoLN1; } set { this._InfoLN1 = value; } }
		/// <summary>
		/// InfoLN2
		/// </summary>
		public String InfoLN2
		{ get { return _InfoLN2; } set { this._InfoLN2 = value; } }
		/// <summary>
		/// InfoLN3
		/// </summary>
		public String InfoLN3
		{ get { return _InfoLN3; } set { this._InfoLN3 = value; } }
		/// <summary>
		/// InfoLN4
		/// </summary>
		public String InfoLN4
		{ get { return _InfoLN4; } set { this._InfoLN4 = value; } }
		/// <summary>
		/// InfoLN5
		/// </summary>
		public String InfoLN5
		{ get { return _InfoLN5; } set { this._InfoLN5 = value; } }
		/// <summary>
		/// Kod wyrobu
		/// </summary>
		public String ItemCode
		{ get { return _ItemCode; } set { this._ItemCode = value; } }
		/// <summary>
		/// Typ kodu wyrobu
		/// </summary>
		public String ItemCodeType
		{ get { return _ItemCodeType; } set { this._ItemCodeType = value; } }
		/// <summary>
		/// ItemGroup
		/// </summary>
		public String ItemGroup
		{ get { return _ItemGroup; } set { this._ItemGroup = value; } }
		/// <summary>
		/// ItemName
		/// </summary>
		public String ItemName
		{ get { return _ItemName; } set { this._ItemName = value; } }
		/// <summary>
		/// ItemType
		/// </summary>
		public String ItemType
		{ get { return _ItemType; } set { this._ItemType = value; } }
		/// <summary>
		/// NotForSale
		/// </summary>
		public String NotForSale
		{ get { return _NotForSale; } set { this._NotForSale = value; } }
		/// <summary>
		/// NumberDays
		/// </summary>
		public String NumberDays
		{ get { return _NumberDays; } set { this._NumberDays = value; } }
		/// <summary>
		/// SellingPrice
		/// </summary>
		public String SellingPrice
		{ get { return _SellingPrice; } set { this._SellingPrice = value; } }
		/// <summary>
		/// Skladniki
		/// </summary>
		public List<String> Skladniki
		{ get { return _Skladniki; } set { this._Skladniki = value; } }
		/// <summary>
		/// StdUnitMeasure
		/// </summary>
		public String StdUnitMeasure
		{ get { return _StdUnitMeasure; } set { this._StdUnitMeasure = value; } }
		/// <summary>
		/// TypeLabel
		/// </summary>
		public String TypeLabel
		{ get { return _TypeLabel; } set { this._TypeLabel = value; } }
		/// <summary>
		/// UnitMeasure
		/// </summary>
		public String UnitMeasure
		{ get { return _UnitMeasure; } set { this._UnitMeasure = value; } }
		/// <summary>
		/// UnitPrice
		/// </summary>
		public String UnitPrice
		{ get { return _UnitPrice; } set { this._UnitPrice = value; } }
		/// <summary>
		/// UpdateType
		/// </summary>
		public String UpdateType
		{ get { return _UpdateType; } set { this._UpdateType = value; } }
		/// <summary>
		/// Pochodzenie
		/// </summary>
		public Boolean Pochodzenie
		{
			get => _Pochodzenie;
			set => _Pochodzenie = value;
		}
		#endregion

		#region <<--- Rozmiar rekordu --->>
		/// <return>Rozmiar obiektu w Bajtach.</return>
		public Int32 RecordSize
		{
			// Computed anew on each read with no caching, so it always reflects the current
			// property values.
			get
			{
				Int32 ObjectSize = 0;

				// String.Length counts UTF-16 characters, so the total equals a byte count only
				// when every character encodes to one byte.
				ObjectSize += this._EanCode.Length;
				ObjectSize += this._InfoLN1.Length;
				ObjectSize += this._InfoLN2.Length;
				ObjectSize += this._InfoLN3.Length;
				ObjectSize += this._InfoLN4.Length;
				ObjectSize += this._InfoLN5.Length;
				ObjectSize += this._ItemCode.Length;
				ObjectSize += this._ItemCodeType.Length;
				ObjectSize += this._ItemGroup.Length;
				ObjectSize += this._ItemName.Length;
				ObjectSize += this._ItemType.Length;
				ObjectSize += this._NotForSale.Length;
				ObjectSize += this._NumberDays.Length;
				ObjectSize += this._SellingPrice.Length;

				// An empty list adds zero. Entries are summed with no separators counted between
				// them.
				foreach (String skladnik in this._Skladniki)
				{
					ObjectSize += skladnik.Length;
				}

				// The order of the additions does not matter; only the set of fields included
				// does.
				ObjectSize += this._StdUnitMeasure.Length;
				ObjectSize += this._TypeLabel.Length;
				ObjectSize += this._UnitMeasure.Length;
				ObjectSize += this._UnitPrice.Length;
				ObjectSize += this._UpdateType.Length;

				// One extra unit for a terminating null. For example, EanCode "5901234" (7),
				// ItemName "Ser" (3), Skladniki ["mleko","sól"] (5+3) and all else empty give
				// 7+3+8+1 = 19.
				ObjectSize += 1;//null

				return ObjectSize;
			}
		}
		#endregion

		#region <<--- Inicjalizacja - Init dependencies --->>
		/// <summary>
		/// Leaves no field null, which RecordSize needs because it reads Length on every string and
		/// enumerates the list.
		/// </summary>
		public ScaleItem()
		{
			this._EanCode = String.Empty;
			this._InfoLN1 = String.Empty;
			this._InfoLN2 = String.Empty;
			this._InfoLN3 = String.Empty;
			this._InfoLN4 = String.Empty;
			this._InfoLN5 = String.Empty;
			this._ItemCode = String.Empty;
			this._ItemCodeType = String.Empty;
			this._ItemGroup = String.Empty;
			this._ItemName = String.Empty;
			this._ItemType = String.Empty;
			this._NotForSale = String.Empty;
			this._NumberDays = String.Empty;
			this._SellingPrice = String.Empty;
			// This null is overwritten by the last assignment in the constructor, so callers
			// always receive a non-null empty list.
			this._Skladniki = null;
			this._StdUnitMeasure = String.Empty;
			this._TypeLabel = String.Empty;
			this._UnitMeasure = String.Empty;
			this._UnitPrice = String.Empty;
			this._UpdateType = String.Empty;
			// Defaults to false; it has no effect on RecordSize.
			this._Pochodzenie = false;
			// A fresh list per instance, so items never share ingredient lists unless a caller
			// assigns the same list to two items.
			this._Skladniki = new List<String>();
		}
		#endregion
	}
}
