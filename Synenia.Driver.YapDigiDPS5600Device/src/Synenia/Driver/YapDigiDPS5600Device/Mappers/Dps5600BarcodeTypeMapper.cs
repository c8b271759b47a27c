/*
 * Maps general YapBarcodeTypes to DPS5600 barcode types by supplying the forward table and both
 * defaults to the EnumMapper base.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDevice.Utils;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiDPS5600Device.Mappers
{
	public class Dps5600BarcodeTypeMapper : EnumMapper<YapBarcodeTypes, YapDigiDPS5600BarcodeTypes>
	{
		/// <summary>
		/// Five of the six entries map to the member with the same name. GS1Databar is the only
		/// entry that maps to a differently named member, the expanded stacked variant.
		/// </summary>
		protected override Dictionary<YapBarcodeTypes, YapDigiDPS5600BarcodeTypes> ForwardMapping { get; } =
			new Dictionary<YapBarcodeTypes, YapDigiDPS5600BarcodeTypes>
			{
				{ YapBarcodeTypes.Code128, YapDigiDPS5600BarcodeTypes.Code128 },
				{ YapBarcodeTypes.EAN128, YapDigiDPS5600BarcodeTypes.EAN128 },
				{ YapBarcodeTypes.EAN13, YapDigiDPS5600BarcodeTypes.EAN13 },
				{ YapBarcodeTypes.EAN8, YapDigiDPS5600BarcodeTypes.EAN8 },
				{ YapBarcodeTypes.GS1Databar, YapDigiDPS5600BarcodeTypes.GS1DataBarExpandedStacked },
				{ YapBarcodeTypes.ITF, YapDigiDPS5600BarcodeTypes.ITF }
			};

		/// <summary>
		/// Both defaults are EAN128, which is also a mapped pair, so the forward default and the
		/// reverse default correspond to each other.
		/// </summary>
		public override YapDigiDPS5600BarcodeTypes DefaultValue => YapDigiDPS5600BarcodeTypes.EAN128;
		public override YapBarcodeTypes ReverseDefaultValue => YapBarcodeTypes.EAN128;
	}
}
