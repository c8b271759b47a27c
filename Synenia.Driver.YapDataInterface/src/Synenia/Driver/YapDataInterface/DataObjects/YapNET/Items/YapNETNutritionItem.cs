/*
 * Holds one nutrition value as plain properties: the field Key, a custom name, a quantity with its
 * unit, and a percentage. No logic or checks apply to any of them.
 */
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.YapDataInterface.DataObjects.YapNET.Items
{
	public sealed class YapNETNutritionItem : IYapNETNutritionItem
	{
		private string _CustomName;

		private YapNutritionFieldNames _Key;

		private double _Percentage;

		private double _Quantity;

		private YapNutritionUnitSymbolTypes _QuantityUnit;

		public string CustomName
		{
			get
			{
				return _CustomName;
			}
			set
			{
				_CustomName = value;
			}
		}

		public YapNutritionFieldNames Key
		{
			get
			{
				return _Key;
			}
			set
			{
				_Key = value;
			}
		}

		public double Percentage
		{
			get
			{
				return _Percentage;
			}
			set
			{
				_Percentage = value;
			}
		}

		public double Quantity
		{
			get
			{
				return _Quantity;
			}
			set
			{
				_Quantity = value;
			}
		}

		public YapNutritionUnitSymbolTypes QuantityUnit
		{
			get
			{
				return _QuantityUnit;
			}
			set
			{
				_QuantityUnit = value;
			}
		}

		public YapNETNutritionItem()
		{
			// The name starts as string.Empty rather than null, and Key and QuantityUnit start at
			// named enum members instead of being left at the enum's default.
			_CustomName = string.Empty;
			_Key = YapNutritionFieldNames.ENERGY1;
			_Percentage = 0.0;
			_Quantity = 0.0;
			_QuantityUnit = YapNutritionUnitSymbolTypes.TotalQuantity;
		}
	}
}
