/*
 * Translates the shared alignment choices (Left, Right and Centre) into the device's label field
 * alignment values through a three-entry table handed to the EnumMapper base class.
 */
using Synenia.Driver.YapDevice.Utils;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using System.Collections.Generic;

namespace Synenia.Driver.YapDigiSMTCPDevice.Mappers
{
    public class SmTcpAlignmentMapper : EnumMapper<YapAlignmentTypes, YapDigiSMTCPLabelFieldC5Alignment>
    {
        protected override Dictionary<YapAlignmentTypes, YapDigiSMTCPLabelFieldC5Alignment> ForwardMapping { get; } = new Dictionary<YapAlignmentTypes, YapDigiSMTCPLabelFieldC5Alignment>
        {
            { YapAlignmentTypes.Left, YapDigiSMTCPLabelFieldC5Alignment.Left },
            { YapAlignmentTypes.Right, YapDigiSMTCPLabelFieldC5Alignment.Right },
            { YapAlignmentTypes.Centre, YapDigiSMTCPLabelFieldC5Alignment.Center },
        };

        /// <summary>
        /// Both defaults are the centred value, spelled Centre on the shared side and Center on the
        /// device side, the same pair the table joins.
        /// </summary>
        public override YapDigiSMTCPLabelFieldC5Alignment DefaultValue => YapDigiSMTCPLabelFieldC5Alignment.Center;
        public override YapAlignmentTypes ReverseDefaultValue => YapAlignmentTypes.Centre;
    }
}
