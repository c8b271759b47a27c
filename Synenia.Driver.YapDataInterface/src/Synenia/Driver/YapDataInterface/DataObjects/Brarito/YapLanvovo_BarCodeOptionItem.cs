using System;

namespace Synenia.Driver.YapDataInterface.DataObjects.Brarito
{
	/// <summary>
	/// Zawiera informacje o obsługiwanych opcjach kodów kreskowych.
	/// </summary>
	public class YapLanvovo_BarCodeOptionItem : IYapLanvovo_BarCodeOptionItem
	{		
		#region <<--- Pola prywatne - Private fields --->>
		/// <summary>
		/// Prefiks kodu kreskowego.
		/// </summary>
		private String _Prefix;
		/// <summary>
		/// Podstawowa cześć kodu kreskowego.
		/// </summary>
		private String _BarCodeMain;
		/// <summary>
		/// Dodatkowa cześć kodu kreskowego.
		/// </summary>
		private String _BarCodeAdditional;
		#endregion		

		#region <<--- Właściwości - Propeties --->>
		/// <summary>
		/// Prefiks kodu kreskowego.
		/// </summary>
		public String Prefix
		{ get { return _Prefix; } set { this._Prefix = value; } }
		/// <summary>
		/// Podstawowa cześć kodu kreskowego.
		/// </summary>
		public String BarCodeMain
		{ get { return _BarCodeMain; } set { this._BarCodeMain = value; } }
		/// <summary>
		/// Dodatkowa cześć kodu kreskowego.
		/// </summary>
		public String BarCodeAdditional
		{ get { return _BarCodeAdditional; } set { this._BarCodeAdditional = value; } }
		#endregion

		#region <<--- Inicjalizacja - Init dependencies --->>
		/// <summary>
		/// All three parts start as empty strings rather than null, so callers can read or
		/// concatenate them without a null check.
		/// </summary>
		public YapLanvovo_BarCodeOptionItem()
		{
			// An empty prefix is the default when no barcode prefix has been configured.
			this._Prefix = "";
			this._BarCodeMain = "";
			// The additional part is optional and stays empty unless it is set.
			this._BarCodeAdditional = "";
		}
		#endregion
	}
}
