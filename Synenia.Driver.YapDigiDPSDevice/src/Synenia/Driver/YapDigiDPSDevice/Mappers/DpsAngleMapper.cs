/*
 * Translates the four right-angle rotation values between the shared angle enum and the DPS
 * device's own angle enum through a fixed table, with the 0-degree member of each enum supplied as
 * its default.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDevice.Utils;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;

namespace Synenia.Driver.YapDigiDPSDevice.Mappers
{
    public class DpsAngleMapper : EnumMapper<YapAngleTypes, YapDigiDPSAngleTypes>
    {
        public override YapDigiDPSAngleTypes DefaultValue => YapDigiDPSAngleTypes.Angle0;

        public override YapAngleTypes ReverseDefaultValue => YapAngleTypes.Angle0;

        /// <summary>
        /// Keyed by the shared enum, with each of the four entries pointing to a different DPS
        /// value, so every DPS angle here belongs to exactly one shared angle.
        /// </summary>
        protected override Dictionary<YapAngleTypes, YapDigiDPSAngleTypes> ForwardMapping { get; }
            = new Dictionary<YapAngleTypes, YapDigiDPSAngleTypes>()
            {
                {YapAngleTypes.Angle0, YapDigiDPSAngleTypes.Angle0},
                {YapAngleTypes.Angle90, YapDigiDPSAngleTypes.Angle90},
                {YapAngleTypes.Angle180, YapDigiDPSAngleTypes.Angle180},
                {YapAngleTypes.Angle270, YapDigiDPSAngleTypes.Angle270},
            };
    }
}
