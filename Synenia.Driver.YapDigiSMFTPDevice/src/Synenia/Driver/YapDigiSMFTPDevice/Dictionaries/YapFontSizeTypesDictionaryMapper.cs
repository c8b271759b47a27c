/*
 * Translates font sizes in both directions between the YapDigiFiles enum and the YapDigiSMFTP
 * enum, using one static table keyed by the YapDigiFiles side. The forward Map does a hashed key
 * lookup and falls back to S1. The reverse Map scans the table's values instead.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Dictionaries
{
    public static class YapFontSizeTypesDictionaryMapper
    {
        /// <summary>
        /// Reverse lookup walks the pairs and returns the key of the first one whose value matches.
        /// For example, M2 is matched at the seventh pair and yields YapFontSizeTypes.M2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static YapFontSizeTypes Map(YapDigiSMFTPFontSizeTypes digiSMFTPFontSizeType)
        {
            try
            {
                // An unmatched value does not throw. FirstOrDefault returns a default pair, so the
                // result is the key enum's zero value, not S1.
                return mapperDictionary.FirstOrDefault(x => x.Value == digiSMFTPFontSizeType).Key;
            }
            catch
            {
                // Reached only if the scan itself throws.
                return YapFontSizeTypes.S1;
            }
        }

        /// <summary>
        /// The JIT is told not to inline this method, so it stays a distinct frame in stack traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static YapDigiSMFTPFontSizeTypes Map(YapFontSizeTypes fontSizeType)
        {
            // A key outside the table, such as a cast integer that names no member, takes the S1
            // fallback below.
            if(mapperDictionary.TryGetValue(fontSizeType, out var smftpFontSizeType))
            {
                return smftpFontSizeType;
            }

            return YapDigiSMFTPFontSizeTypes.S1;
        }

        /// <summary>
        /// Ten one-to-one pairs. Because no two keys share a value, the reverse scan's answer does
        /// not depend on enumeration order.
        /// </summary>
        private static Dictionary<YapFontSizeTypes, YapDigiSMFTPFontSizeTypes> mapperDictionary = new Dictionary<YapFontSizeTypes, YapDigiSMFTPFontSizeTypes>()
        {
            { YapFontSizeTypes.S1, YapDigiSMFTPFontSizeTypes.S1 },
            { YapFontSizeTypes.S2, YapDigiSMFTPFontSizeTypes.S2 },
            { YapFontSizeTypes.S3, YapDigiSMFTPFontSizeTypes.S3 },
            { YapFontSizeTypes.S4, YapDigiSMFTPFontSizeTypes.S4 },
            { YapFontSizeTypes.S5, YapDigiSMFTPFontSizeTypes.S5 },
            { YapFontSizeTypes.M1, YapDigiSMFTPFontSizeTypes.M1 },
            { YapFontSizeTypes.M2, YapDigiSMFTPFontSizeTypes.M2 },
            { YapFontSizeTypes.M3, YapDigiSMFTPFontSizeTypes.M3 },
            { YapFontSizeTypes.M4, YapDigiSMFTPFontSizeTypes.M4 },
            { YapFontSizeTypes.M5, YapDigiSMFTPFontSizeTypes.M5 }
        };
    }
}
