/*
 * Translates angle values between the file-format enum YapAngleTypes and the device enum
 * YapDigiSMFTPAngleTypes using one static dictionary keyed by the file-format side. Converting to
 * the device enum is a direct key lookup, while converting back scans the pairs for a matching
 * value; both directions fall back to Angle0 instead of throwing on an unmapped input.
 */
using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Dictionaries
{
    public static class YapAngleTypesDictionaryMapper
    {
        /// <summary>
        /// Runs before the first call to either Map, so _mapping is filled whenever it is read.
        /// </summary>
        static YapAngleTypesDictionaryMapper()
        {
            _mapping = new Dictionary<YapAngleTypes, YapDigiSMFTPAngleTypes>()
            {
                { YapAngleTypes.Angle0,    YapDigiSMFTPAngleTypes.Angle0   },
                { YapAngleTypes.Angle90,   YapDigiSMFTPAngleTypes.Angle90  },
                { YapAngleTypes.Angle180,  YapDigiSMFTPAngleTypes.Angle180 },
                { YapAngleTypes.Angle270,  YapDigiSMFTPAngleTypes.Angle270 },
            };
        }

        public static YapAngleTypes Map(YapDigiSMFTPAngleTypes digiSMFTPAngleType)
        {
            try
            {
                // When nothing matches, FirstOrDefault yields a default pair whose Key is the
                // enum's zero value, and that value is returned without entering the catch.
                var dictItem = _mapping
                    .FirstOrDefault(x => x.Value == digiSMFTPAngleType);

                return dictItem.Key;
            }
            catch
            {
                return YapAngleTypes.Angle0;
            }
        }

        public static YapDigiSMFTPAngleTypes Map(YapAngleTypes angleType)
        {
            if (_mapping.TryGetValue(angleType, out var digiSMFTPAngleType))
            {
                return digiSMFTPAngleType;
            }
            else
            {
                return YapDigiSMFTPAngleTypes.Angle0;
            }
        }

        private static Dictionary<YapAngleTypes, YapDigiSMFTPAngleTypes> _mapping;
    }
}
