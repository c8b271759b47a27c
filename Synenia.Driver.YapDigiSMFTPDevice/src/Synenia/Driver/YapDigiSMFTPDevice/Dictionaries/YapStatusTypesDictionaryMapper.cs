/*
 * Maps print status types between the shared print-format-field enum and the SM FTP device enum
 * through one static many-to-one table, in which eight status keys collapse onto four device
 * values.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using System.Linq;

namespace Synenia.Driver.YapDigiSMFTPDevice.Dictionaries
{
	public static class YapStatusTypesDictionaryMapper
	{
		/// <summary>
		/// Item, ItemWeighing and ItemNonWeighing share PrintedWithNonWeighingItem, and the three
		/// Article entries share PrintedWithWeighingItem, so the reverse mapping cannot tell which
		/// of them was used.
		/// </summary>
		private static Dictionary<YapStatusTypes, YapDigiSMFTPStatusTypes> _map = new Dictionary<YapStatusTypes, YapDigiSMFTPStatusTypes>()
		{
			{ YapStatusTypes.None, YapDigiSMFTPStatusTypes.NoPrint },
			{ YapStatusTypes.Always, YapDigiSMFTPStatusTypes.PrintedAlways },
			{ YapStatusTypes.Item, YapDigiSMFTPStatusTypes.PrintedWithNonWeighingItem },
			{ YapStatusTypes.ItemWeighing, YapDigiSMFTPStatusTypes.PrintedWithNonWeighingItem },
			{ YapStatusTypes.ItemNonWeighing, YapDigiSMFTPStatusTypes.PrintedWithNonWeighingItem },
			{ YapStatusTypes.ArticleNonWeighing, YapDigiSMFTPStatusTypes.PrintedWithWeighingItem },
			{ YapStatusTypes.Article, YapDigiSMFTPStatusTypes.PrintedWithWeighingItem },
			{ YapStatusTypes.ArticleWeighing, YapDigiSMFTPStatusTypes.PrintedWithWeighingItem },
		};

		public static YapStatusTypes Map(YapDigiSMFTPStatusTypes digiSMFTPStatusType)
		{
			try
			{
				// Returns the key of the first matching entry in enumeration order. An unmatched
				// value gives the key enum's zero value.
				return _map.FirstOrDefault(x => x.Value == digiSMFTPStatusType).Key;
			}
			catch
			{
				return YapStatusTypes.Always;
			}
		}

		public static YapDigiSMFTPStatusTypes Map(YapStatusTypes statusType)
		{
			if (_map.TryGetValue(statusType, out var type))
			{
				return type;
			}
			return YapDigiSMFTPStatusTypes.PrintedAlways;
		}
	}
}
