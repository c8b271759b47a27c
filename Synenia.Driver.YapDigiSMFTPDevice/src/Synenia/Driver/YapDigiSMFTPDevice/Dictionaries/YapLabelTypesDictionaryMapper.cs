/*
 * Maps each label type to the member of the same name between the YapDigiFiles enum and the
 * YapDigiSMFTP enum, through one static dictionary keyed by the YapDigiFiles side. Conversion
 * toward the device uses the key lookup, which falls back to F1. Conversion back runs a linear
 * scan of the values. The shown code only reads the table after type initialization, so an entry
 * added to it is seen by both directions at once.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Dictionaries
{
    /// <summary>
    /// Both overloads are named Map and differ only by parameter type, so the argument's enum type
    /// selects the direction.
    /// </summary>
    public static class YapLabelTypesDictionaryMapper
    {
        /// <summary>
        /// Reverse direction: FirstOrDefault enumerates the pairs and stops at the first one whose
        /// value matches. For YapDigiSMFTPLabelTypes.S that is the thirteenth pair, which returns
        /// YapLabelTypes.S. The scan can take up to sixty-six comparisons (for F50), against a
        /// single hashed probe in the forward overload.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static YapLabelTypes Map(YapDigiSMFTPLabelTypes digiSMFTPLabelType)
        {
            try
            {
                // When no pair holds the value, FirstOrDefault returns default(KeyValuePair),
                // whose Key is the enum member with underlying value zero. No exception is raised,
                // so the F1 in the catch does not apply to that case.
                return mapperDictionary.FirstOrDefault(x => x.Value == digiSMFTPLabelType).Key;
            }
            catch
            {
                // Only an exception thrown during the scan reaches this fallback.
                return YapLabelTypes.F1;
            }
        }

        /// <summary>
        /// Forward direction: TryGetValue hashes the key once. YapLabelTypes.F3 returns
        /// YapDigiSMFTPLabelTypes.F3, while an integer cast to YapLabelTypes that names no member
        /// gets F1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static YapDigiSMFTPLabelTypes Map(YapLabelTypes labelType)
        {
            if(mapperDictionary.TryGetValue(labelType, out var smftpLabelType))
            {
                return smftpLabelType;
            }

            // This fallback is the same F1 the reverse overload's catch returns, so both
            // directions default to the same label name.
            return YapDigiSMFTPLabelTypes.F1;
        }

        /// <summary>
        /// Sixty-six pairs: T1 to T12, then S, A, B and C, then F1 to F50. Every value appears
        /// once, which keeps the reverse scan unambiguous. A second key mapped to an existing value
        /// would make the reverse map return whichever pair enumerates first. A key listed twice
        /// would make the collection initializer's Add throw while the type initializes.
        /// </summary>
        private static Dictionary<YapLabelTypes, YapDigiSMFTPLabelTypes> mapperDictionary = new Dictionary<YapLabelTypes, YapDigiSMFTPLabelTypes>()
        {
            { YapLabelTypes.T1, YapDigiSMFTPLabelTypes.T1 },
            { YapLabelTypes.T2, YapDigiSMFTPLabelTypes.T2 },
            { YapLabelTypes.T3, YapDigiSMFTPLabelTypes.T3 },
            { YapLabelTypes.T4, YapDigiSMFTPLabelTypes.T4 },
            { YapLabelTypes.T5, YapDigiSMFTPLabelTypes.T5 },
            { YapLabelTypes.T6, YapDigiSMFTPLabelTypes.T6 },
            { YapLabelTypes.T7, YapDigiSMFTPLabelTypes.T7 },
            { YapLabelTypes.T8, YapDigiSMFTPLabelTypes.T8 },
            { YapLabelTypes.T9, YapDigiSMFTPLabelTypes.T9 },
            { YapLabelTypes.T10, YapDigiSMFTPLabelTypes.T10 },
            { YapLabelTypes.T11, YapDigiSMFTPLabelTypes.T11 },
            { YapLabelTypes.T12, YapDigiSMFTPLabelTypes.T12 },
            { YapLabelTypes.S, YapDigiSMFTPLabelTypes.S },
            { YapLabelTypes.A, YapDigiSMFTPLabelTypes.A },
            { YapLabelTypes.B, YapDigiSMFTPLabelTypes.B },
            { YapLabelTypes.C, YapDigiSMFTPLabelTypes.C },
            { YapLabelTypes.F1, YapDigiSMFTPLabelTypes.F1 },
            { YapLabelTypes.F2, YapDigiSMFTPLabelTypes.F2 },
            { YapLabelTypes.F3, YapDigiSMFTPLabelTypes.F3 },
            { YapLabelTypes.F4, YapDigiSMFTPLabelTypes.F4 },
            { YapLabelTypes.F5, YapDigiSMFTPLabelTypes.F5 },
            { YapLabelTypes.F6, YapDigiSMFTPLabelTypes.F6 },
            { YapLabelTypes.F7, YapDigiSMFTPLabelTypes.F7 },
            { YapLabelTypes.F8, YapDigiSMFTPLabelTypes.F8 },
            { YapLabelTypes.F9, YapDigiSMFTPLabelTypes.F9 },
            { YapLabelTypes.F10, YapDigiSMFTPLabelTypes.F10 },
            { YapLabelTypes.F11, YapDigiSMFTPLabelTypes.F11 },
            { YapLabelTypes.F12, YapDigiSMFTPLabelTypes.F12 },
            { YapLabelTypes.F13, YapDigiSMFTPLabelTypes.F13 },
            { YapLabelTypes.F14, YapDigiSMFTPLabelTypes.F14 },
            { YapLabelTypes.F15, YapDigiSMFTPLabelTypes.F15 },
            { YapLabelTypes.F16, YapDigiSMFTPLabelTypes.F16 },
            { YapLabelTypes.F17, YapDigiSMFTPLabelTypes.F17 },
            { YapLabelTypes.F18, YapDigiSMFTPLabelTypes.F18 },
            { YapLabelTypes.F19, YapDigiSMFTPLabelTypes.F19 },
            { YapLabelTypes.F20, YapDigiSMFTPLabelTypes.F20 },
            { YapLabelTypes.F21, YapDigiSMFTPLabelTypes.F21 },
            { YapLabelTypes.F22, YapDigiSMFTPLabelTypes.F22 },
            { YapLabelTypes.F23, YapDigiSMFTPLabelTypes.F23 },
            { YapLabelTypes.F24, YapDigiSMFTPLabelTypes.F24 },
            { YapLabelTypes.F25, YapDigiSMFTPLabelTypes.F25 },
            { YapLabelTypes.F26, YapDigiSMFTPLabelTypes.F26 },
            { YapLabelTypes.F27, YapDigiSMFTPLabelTypes.F27 },
            { YapLabelTypes.F28, YapDigiSMFTPLabelTypes.F28 },
            { YapLabelTypes.F29, YapDigiSMFTPLabelTypes.F29 },
            { YapLabelTypes.F30, YapDigiSMFTPLabelTypes.F30 },
            { YapLabelTypes.F31, YapDigiSMFTPLabelTypes.F31 },
            { YapLabelTypes.F32, YapDigiSMFTPLabelTypes.F32 },
            { YapLabelTypes.F33, YapDigiSMFTPLabelTypes.F33 },
            { YapLabelTypes.F34, YapDigiSMFTPLabelTypes.F34 },
            { YapLabelTypes.F35, YapDigiSMFTPLabelTypes.F35 },
            { YapLabelTypes.F36, YapDigiSMFTPLabelTypes.F36 },
            { YapLabelTypes.F37, YapDigiSMFTPLabelTypes.F37 },
            { YapLabelTypes.F38, YapDigiSMFTPLabelTypes.F38 },
            { YapLabelTypes.F39, YapDigiSMFTPLabelTypes.F39 },
            { YapLabelTypes.F40, YapDigiSMFTPLabelTypes.F40 },
            { YapLabelTypes.F41, YapDigiSMFTPLabelTypes.F41 },
            { YapLabelTypes.F42, YapDigiSMFTPLabelTypes.F42 },
            { YapLabelTypes.F43, YapDigiSMFTPLabelTypes.F43 },
            { YapLabelTypes.F44, YapDigiSMFTPLabelTypes.F44 },
            { YapLabelTypes.F45, YapDigiSMFTPLabelTypes.F45 },
            { YapLabelTypes.F46, YapDigiSMFTPLabelTypes.F46 },
            { YapLabelTypes.F47, YapDigiSMFTPLabelTypes.F47 },
            { YapLabelTypes.F48, YapDigiSMFTPLabelTypes.F48 },
            { YapLabelTypes.F49, YapDigiSMFTPLabelTypes.F49 },
            { YapLabelTypes.F50, YapDigiSMFTPLabelTypes.F50 }
        };
    }
}
