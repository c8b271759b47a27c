/*
 * Converts quantity symbol types between the shared YapDigiFiles enum and the SM FTP device enum
 * in both directions through one static table. Each of the seven pairs is one-to-one, so mapped
 * values round-trip, and the shared GR pairs with the device's G.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;
using System.Linq;

namespace Synenia.Driver.YapDigiSMFTPDevice.Dictionaries
{
	public static class YapQuantitySymbolTypesDictionaryMapper
	{
		private static Dictionary<YapQuantitySymbolTypes, YapDigiSMFTPQuantitySymbolTypes> _map = new Dictionary<YapQuantitySymbolTypes, YapDigiSMFTPQuantitySymbolTypes>()
		{
			{ YapQuantitySymbolTypes.NonSymbol, YapDigiSMFTPQuantitySymbolTypes.NoSymbol },
			{ YapQuantitySymbolTypes.PCS, YapDigiSMFTPQuantitySymbolTypes.PCS },
			{ YapQuantitySymbolTypes.FOR, YapDigiSMFTPQuantitySymbolTypes.FOR },
			{ YapQuantitySymbolTypes.KG, YapDigiSMFTPQuantitySymbolTypes.KG },
			{ YapQuantitySymbolTypes.LB, YapDigiSMFTPQuantitySymbolTypes.LB },
			{ YapQuantitySymbolTypes.GR, YapDigiSMFTPQuantitySymbolTypes.G },
			{ YapQuantitySymbolTypes.OZ, YapDigiSMFTPQuantitySymbolTypes.OZ }
		};

		public static YapQuantitySymbolTypes Map(YapDigiSMFTPQuantitySymbolTypes digiSMFTPQuantitySymbolType)
		{
			try
			{
				// Scans the pairs for a matching value. An unmatched value yields a default pair
				// and so the key enum's zero value, not KG.
				return _map.FirstOrDefault(x => x.Value == digiSMFTPQuantitySymbolType).Key;
			}
			catch
			{
				return YapQuantitySymbolTypes.KG;
			}
		}

		public static YapDigiSMFTPQuantitySymbolTypes Map(YapQuantitySymbolTypes quantitySymbolType)
		{
			if (_map.TryGetValue(quantitySymbolType, out var type))
			{
				return type;
			}
			// Symbols missing from the table fall back to KG.
			return YapDigiSMFTPQuantitySymbolTypes.KG;
		}
	}
}
