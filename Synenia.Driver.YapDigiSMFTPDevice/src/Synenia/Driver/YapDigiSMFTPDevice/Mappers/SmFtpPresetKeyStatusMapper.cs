/*
 * Pairs the program's preset key status values with the device's preset status codes for the
 * EnumMapper base. There are three pairs, PLU key, function key and clerk key, and PLU key is the
 * default on both sides.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDevice.Utils;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Mappers
{
    public class SmFtpPresetKeyStatusMapper : EnumMapper<YapPresetStatusTypes, YapDigiSMFTPPresetStatusTypes>
    {
        protected override Dictionary<YapPresetStatusTypes, YapDigiSMFTPPresetStatusTypes> ForwardMapping { get; } =
            new Dictionary<YapPresetStatusTypes, YapDigiSMFTPPresetStatusTypes>
            {
                {YapPresetStatusTypes._PLUKey, YapDigiSMFTPPresetStatusTypes.PLUKey},
                {YapPresetStatusTypes._FunctionKey, YapDigiSMFTPPresetStatusTypes.FunctionKey},
                {YapPresetStatusTypes._ClerkKey, YapDigiSMFTPPresetStatusTypes.ClerkKey},
            };

        /// <summary>
        /// Both defaults point at the same table pair, PLUKey and _PLUKey, so the two directions
        /// agree.
        /// </summary>
        public override YapDigiSMFTPPresetStatusTypes DefaultValue =>
            YapDigiSMFTPPresetStatusTypes.PLUKey;

        public override YapPresetStatusTypes ReverseDefaultValue =>
            YapPresetStatusTypes._PLUKey;
    }
}
