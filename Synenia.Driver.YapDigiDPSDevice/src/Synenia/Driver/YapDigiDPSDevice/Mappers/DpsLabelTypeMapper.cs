/*
 * Converts label types between the general label enum and the DPS label enum through a single
 * name-for-name table given to the EnumMapper base. NoLabel is absent from the table and appears
 * only as the default value on both sides.
 */
using System.Collections.Generic;
using Synenia.Driver.YapDevice.Utils;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiDPSDevice.Mappers {
    /// <summary>
    /// The class declares only the forward table and the two default properties, so any lookup in
    /// the other direction depends entirely on what EnumMapper does with these members.
    /// </summary>
    public class DpsLabelTypeMapper : EnumMapper<YapLabelTypes, YapDigiDPSLabelTypes> {
        /// <summary>
        /// The table holds 66 pairs: T1 to T12, then S, A, B and C, then F1 to F50. Each general
        /// value maps to the DPS value of the same name. No two keys share a target, so inverting
        /// the pairs would give back exactly the same values. A new label type must be added to
        /// both enums and to this table; otherwise it has no entry here. The dictionary is built
        /// per instance, because an auto-property initializer runs once for each object created.
        /// </summary>
        protected override Dictionary<YapLabelTypes, YapDigiDPSLabelTypes> ForwardMapping { get; } = new Dictionary<YapLabelTypes, YapDigiDPSLabelTypes>() {
            { YapLabelTypes.T1, YapDigiDPSLabelTypes.T1 },
            { YapLabelTypes.T2, YapDigiDPSLabelTypes.T2 },
            { YapLabelTypes.T3, YapDigiDPSLabelTypes.T3 },
            { YapLabelTypes.T4, YapDigiDPSLabelTypes.T4 },
            { YapLabelTypes.T5, YapDigiDPSLabelTypes.T5 },
            { YapLabelTypes.T6, YapDigiDPSLabelTypes.T6 },
            { YapLabelTypes.T7, YapDigiDPSLabelTypes.T7 },
            { YapLabelTypes.T8, YapDigiDPSLabelTypes.T8 },
            { YapLabelTypes.T9, YapDigiDPSLabelTypes.T9 },
            { YapLabelTypes.T10, YapDigiDPSLabelTypes.T10 },
            { YapLabelTypes.T11, YapDigiDPSLabelTypes.T11 },
            { YapLabelTypes.T12, YapDigiDPSLabelTypes.T12 },
            { YapLabelTypes.S, YapDigiDPSLabelTypes.S },
            { YapLabelTypes.A, YapDigiDPSLabelTypes.A },
            { YapLabelTypes.B, YapDigiDPSLabelTypes.B },
            { YapLabelTypes.C, YapDigiDPSLabelTypes.C },
            { YapLabelTypes.F1, YapDigiDPSLabelTypes.F1 },
            { YapLabelTypes.F2, YapDigiDPSLabelTypes.F2 },
            { YapLabelTypes.F3, YapDigiDPSLabelTypes.F3 },
            { YapLabelTypes.F4, YapDigiDPSLabelTypes.F4 },
            { YapLabelTypes.F5, YapDigiDPSLabelTypes.F5 },
            { YapLabelTypes.F6, YapDigiDPSLabelTypes.F6 },
            { YapLabelTypes.F7, YapDigiDPSLabelTypes.F7 },
            { YapLabelTypes.F8, YapDigiDPSLabelTypes.F8 },
            { YapLabelTypes.F9, YapDigiDPSLabelTypes.F9 },
            { YapLabelTypes.F10, YapDigiDPSLabelTypes.F10 },
            { YapLabelTypes.F11, YapDigiDPSLabelTypes.F11 },
            { YapLabelTypes.F12, YapDigiDPSLabelTypes.F12 },
            { YapLabelTypes.F13, YapDigiDPSLabelTypes.F13 },
            { YapLabelTypes.F14, YapDigiDPSLabelTypes.F14 },
            { YapLabelTypes.F15, YapDigiDPSLabelTypes.F15 },
            { YapLabelTypes.F16, YapDigiDPSLabelTypes.F16 },
            { YapLabelTypes.F17, YapDigiDPSLabelTypes.F17 },
            { YapLabelTypes.F18, YapDigiDPSLabelTypes.F18 },
            { YapLabelTypes.F19, YapDigiDPSLabelTypes.F19 },
            { YapLabelTypes.F20, YapDigiDPSLabelTypes.F20 },
            { YapLabelTypes.F21, YapDigiDPSLabelTypes.F21 },
            { YapLabelTypes.F22, YapDigiDPSLabelTypes.F22 },
            { YapLabelTypes.F23, YapDigiDPSLabelTypes.F23 },
            { YapLabelTypes.F24, YapDigiDPSLabelTypes.F24 },
            { YapLabelTypes.F25, YapDigiDPSLabelTypes.F25 },
            { YapLabelTypes.F26, YapDigiDPSLabelTypes.F26 },
            { YapLabelTypes.F27, YapDigiDPSLabelTypes.F27 },
            { YapLabelTypes.F28, YapDigiDPSLabelTypes.F28 },
            { YapLabelTypes.F29, YapDigiDPSLabelTypes.F29 },
            { YapLabelTypes.F30, YapDigiDPSLabelTypes.F30 },
            { YapLabelTypes.F31, YapDigiDPSLabelTypes.F31 },
            { YapLabelTypes.F32, YapDigiDPSLabelTypes.F32 },
            { YapLabelTypes.F33, YapDigiDPSLabelTypes.F33 },
            { YapLabelTypes.F34, YapDigiDPSLabelTypes.F34 },
            { YapLabelTypes.F35, YapDigiDPSLabelTypes.F35 },
            { YapLabelTypes.F36, YapDigiDPSLabelTypes.F36 },
            { YapLabelTypes.F37, YapDigiDPSLabelTypes.F37 },
            { YapLabelTypes.F38, YapDigiDPSLabelTypes.F38 },
            { YapLabelTypes.F39, YapDigiDPSLabelTypes.F39 },
            { YapLabelTypes.F40, YapDigiDPSLabelTypes.F40 },
            { YapLabelTypes.F41, YapDigiDPSLabelTypes.F41 },
            { YapLabelTypes.F42, YapDigiDPSLabelTypes.F42 },
            { YapLabelTypes.F43, YapDigiDPSLabelTypes.F43 },
            { YapLabelTypes.F44, YapDigiDPSLabelTypes.F44 },
            { YapLabelTypes.F45, YapDigiDPSLabelTypes.F45 },
            { YapLabelTypes.F46, YapDigiDPSLabelTypes.F46 },
            { YapLabelTypes.F47, YapDigiDPSLabelTypes.F47 },
            { YapLabelTypes.F48, YapDigiDPSLabelTypes.F48 },
            { YapLabelTypes.F49, YapDigiDPSLabelTypes.F49 },
            { YapLabelTypes.F50, YapDigiDPSLabelTypes.F50 }
        };

        /// <summary>
        /// NoLabel is the default on both sides, and NoLabel is never produced by the table itself,
        /// so it can be told apart from every mapped label.
        /// </summary>
        public override YapDigiDPSLabelTypes DefaultValue => YapDigiDPSLabelTypes.NoLabel;
        public override YapLabelTypes ReverseDefaultValue => YapLabelTypes.NoLabel;
    }
}
