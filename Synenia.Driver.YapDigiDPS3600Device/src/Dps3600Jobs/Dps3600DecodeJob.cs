/*
 * Turns raw DPS3600 device output into a file object. It first decodes bytes or a stream into text
 * using the device's character encoding, then hands that text to the string overload of
 * ProcessJob, which does the parsing. Both entry points take their code page from
 * Device.EncodingCharacters, so the same bytes give the same text on either path, unless the
 * stream path honors a byte order mark. ConvertLabelType gives derived jobs one place to translate
 * the device's label type values into the shared file label types.
 */
using System.Text;
using System.Xml.Serialization;
using System.IO;
using System.Runtime.CompilerServices;

using dcl = Synenia.Driver;
using dcs = Synenia.Driver;
using YapDigiDPS3600LabelTypes = Synenia.Driver.YapDigiDPSDevice.Enums.YapDigiDPSLabelTypes;

namespace Dps3600Jobs
{
    /// <summary>
    /// Being abstract, it is used only through derived job classes. It adds encoding-aware entry
    /// points and the label type mapping on top of the shared decode job base.
    /// </summary>
    abstract class Dps3600DecodeJob : dcs.YapDigiDPSDevice.Jobs.YapDigiDPSAbstractDecodeJob
    {
        #region Definitions

        /// <summary>
        /// Passes the device straight to the base job and adds no state of its own; the Device
        /// member read by both ProcessJob overloads comes from the base class. NoInlining keeps
        /// this method and the others as separate frames in stack traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Dps3600DecodeJob(dcs.YapDigiDevice.YapDigiAbstractDevice o) : base(o)
        {

        }

        #endregion

        #region Methods

        /// <summary>
        /// Byte entry point: decodes the whole array in one call and forwards the resulting string.
        /// With a multi-byte code page, the buffer must end on a complete character, because a
        /// truncated trailing character decodes to a replacement character under the default
        /// decoder fallback.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override dcs.YapDigiFiles.YapDigiAbstractFile ProcessJob(byte[] o)
        {            
            // The enum value is cast to int and used as a code page number. Encoding.GetEncoding
            // throws if that number is not a supported code page, and a null array makes GetString
            // throw ArgumentNullException.
            return ProcessJob(Encoding.GetEncoding((int)Device.EncodingCharacters).GetString(o));
        }

        /// <summary>
        /// Stream entry point: reads from the stream's current position to its end and forwards the
        /// text as one string.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override dcs.YapDigiFiles.YapDigiAbstractFile ProcessJob(Stream o)
        {
            // This StreamReader constructor also detects byte order marks, so a UTF-8 or UTF-16
            // BOM at the start of the data overrides the device encoding. The reader is never
            // disposed here, so the underlying stream stays open and remains the caller's to
            // close.
            StreamReader osr = new StreamReader(o, Encoding.GetEncoding((int)Device.EncodingCharacters));
            // ReadToEnd loads all remaining data into memory before parsing starts. An empty
            // stream yields an empty string rather than an error.
            return ProcessJob(osr.ReadToEnd());
        }

        /// <summary>
        /// Maps a device label type to the shared label type by pattern. T1 to T12 become FL1 to
        /// FL12, S, A, B and C keep their letters, and F1 to F50 map to the same-named value. For
        /// example, T7 returns FL7 and F33 returns F33.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected dcs.YapDigiFiles.Enums.YapLabelTypes ConvertLabelType(YapDigiDPS3600LabelTypes o)
        {
            // Each case returns directly, so nothing falls through and the order of the cases does
            // not change the result.
            switch (o)
            {
                // T values go to the FL family, not to the same-numbered F value, so T1 yields FL1
                // while F1 yields F1.
                case YapDigiDPS3600LabelTypes.T1:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.FL1;
                case YapDigiDPS3600LabelTypes.T2:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.FL2;
                case YapDigiDPS3600LabelTypes.T3:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.FL3;
                case YapDigiDPS3600LabelTypes.T4:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.FL4;
                case YapDigiDPS3600LabelTypes.T5:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.FL5;
                case YapDigiDPS3600LabelTypes.T6:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.FL6;
                case YapDigiDPS3600LabelTypes.T7:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.FL7;
                case YapDigiDPS3600LabelTypes.T8:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.FL8;
                case YapDigiDPS3600LabelTypes.T9:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.FL9;
                case YapDigiDPS3600LabelTypes.T10:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.FL10;
                case YapDigiDPS3600LabelTypes.T11:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.FL11;
                case YapDigiDPS3600LabelTypes.T12:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.FL12;
                // The single-letter values S, A, B and C map one to one onto the shared values
                // with the same letter.
                case YapDigiDPS3600LabelTypes.S:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.S;
                case YapDigiDPS3600LabelTypes.A:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.A;
                case YapDigiDPS3600LabelTypes.B:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.B;
                case YapDigiDPS3600LabelTypes.C:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.C;
                // The F range is a straight identity mapping by number, from F1 through F50.
                case YapDigiDPS3600LabelTypes.F1:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F1;
                case YapDigiDPS3600LabelTypes.F2:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F2;
                case YapDigiDPS3600LabelTypes.F3:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F3;
                case YapDigiDPS3600LabelTypes.F4:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F4;
                case YapDigiDPS3600LabelTypes.F5:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F5;
                case YapDigiDPS3600LabelTypes.F6:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F6;
                case YapDigiDPS3600LabelTypes.F7:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F7;
                case YapDigiDPS3600LabelTypes.F8:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F8;
                case YapDigiDPS3600LabelTypes.F9:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F9;
                case YapDigiDPS3600LabelTypes.F10:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F10;
                case YapDigiDPS3600LabelTypes.F11:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F11;
                case YapDigiDPS3600LabelTypes.F12:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F12;
                case YapDigiDPS3600LabelTypes.F13:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F13;
                case YapDigiDPS3600LabelTypes.F14:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F14;
                case YapDigiDPS3600LabelTypes.F15:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F15;
                case YapDigiDPS3600LabelTypes.F16:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F16;
                case YapDigiDPS3600LabelTypes.F17:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F17;
                case YapDigiDPS3600LabelTypes.F18:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F18;
                case YapDigiDPS3600LabelTypes.F19:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F19;
                case YapDigiDPS3600LabelTypes.F20:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F20;
                case YapDigiDPS3600LabelTypes.F21:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F21;
                case YapDigiDPS3600LabelTypes.F22:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F22;
                case YapDigiDPS3600LabelTypes.F23:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F23;
                case YapDigiDPS3600LabelTypes.F24:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F24;
                case YapDigiDPS3600LabelTypes.F25:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F25;
                case YapDigiDPS3600LabelTypes.F26:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F26;
                case YapDigiDPS3600LabelTypes.F27:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F27;
                case YapDigiDPS3600LabelTypes.F28:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F28;
                case YapDigiDPS3600LabelTypes.F29:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F29;
                case YapDigiDPS3600LabelTypes.F30:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F30;
                case YapDigiDPS3600LabelTypes.F31:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F31;
                case YapDigiDPS3600LabelTypes.F32:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F32;
                case YapDigiDPS3600LabelTypes.F33:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F33;
                case YapDigiDPS3600LabelTypes.F34:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F34;
                case YapDigiDPS3600LabelTypes.F35:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F35;
                case YapDigiDPS3600LabelTypes.F36:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F36;
                case YapDigiDPS3600LabelTypes.F37:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F37;
                case YapDigiDPS3600LabelTypes.F38:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F38;
                case YapDigiDPS3600LabelTypes.F39:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F39;
                case YapDigiDPS3600LabelTypes.F40:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F40;
                case YapDigiDPS3600LabelTypes.F41:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F41;
                case YapDigiDPS3600LabelTypes.F42:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F42;
                case YapDigiDPS3600LabelTypes.F43:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F43;
                case YapDigiDPS3600LabelTypes.F44:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F44;
                case YapDigiDPS3600LabelTypes.F45:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F45;
                case YapDigiDPS3600LabelTypes.F46:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F46;
                case YapDigiDPS3600LabelTypes.F47:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F47;
                case YapDigiDPS3600LabelTypes.F48:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F48;
                case YapDigiDPS3600LabelTypes.F49:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F49;
                case YapDigiDPS3600LabelTypes.F50:
                    return dcs.YapDigiFiles.Enums.YapLabelTypes.F50;

            }
            // Any value the switch does not list, such as an integer cast to the enum outside its
            // named values, falls back to F1 instead of throwing. As a result, an unknown input
            // cannot be told apart from a genuine F1 once converted.
            return dcs.YapDigiFiles.Enums.YapLabelTypes.F1;
        }

        #endregion
    }
}
