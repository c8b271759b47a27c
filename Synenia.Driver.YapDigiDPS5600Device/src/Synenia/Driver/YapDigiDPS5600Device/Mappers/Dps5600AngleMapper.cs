/*
 * Maps general YapAngleTypes to the DPS5600's own angle enum by supplying the forward table and
 * both defaults to the EnumMapper base.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDigiDPS5600Device.Enums;
using Synenia.Driver.YapDevice.Utils;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;

namespace Synenia.Driver.YapDigiDPS5600Device.Mappers
{
	public class Dps5600AngleMapper : EnumMapper<YapAngleTypes, YapDigiDPS5600AngleTypes>
	{
		/// <summary>
		/// Four entries pair each quarter turn with its device value, so no two keys share a value.
		/// </summary>
		protected override Dictionary<YapAngleTypes, YapDigiDPS5600AngleTypes> ForwardMapping { get; } =
			new Dictionary<YapAngleTypes, YapDigiDPS5600AngleTypes>
			{
				{ YapAngleTypes.ZeroDegree, YapDigiDPS5600AngleTypes.Angle0 },
				{ YapAngleTypes.NinetyDegree, YapDigiDPS5600AngleTypes.Angle90 },
				{ YapAngleTypes.OneEightyDegree, YapDigiDPS5600AngleTypes.Angle180 },
				{ YapAngleTypes.TwoSeventyDegree, YapDigiDPS5600AngleTypes.Angle270 }
			};

		/// <summary>
		/// Both defaults name the zero-degree pair, which is also the first table entry, so the two
		/// directions agree.
		/// </summary>
		public override YapDigiDPS5600AngleTypes DefaultValue => YapDigiDPS5600AngleTypes.Angle0;
		public override YapAngleTypes ReverseDefaultValue => YapAngleTypes.ZeroDegree;
	}
}
