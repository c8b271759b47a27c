/*
 * Converts font styles between the YapDigiFiles enum and the YapDigiSMFTP enum through one static
 * table of five pairs, keyed by the YapDigiFiles side. Going toward SMFTP is a hashed key lookup.
 * Going back is a linear scan over the values, so both directions agree only while the table stays
 * one-to-one.
 */
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Dictionaries
{
    public static class YapFontStyleTypesDictionaryMapper
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static YapFontStyleTypes Map(YapDigiSMFTPFontStyleTypes digiSMFTPFontStyleType)
        {
            try
            {
                // A style value that no pair holds yields default(YapFontStyleTypes), the zero
                // member. It does not yield Underline, because FirstOrDefault does not throw when
                // nothing matches.
                return mapperDictionary.FirstOrDefault(x => x.Value == digiSMFTPFontStyleType).Key;
            }
            catch
            {
                // Only an exception during the scan lands here.
                return YapFontStyleTypes.Underline;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static YapDigiSMFTPFontStyleTypes Map(YapFontStyleTypes fontStyleType)
        {
            // Unknown keys map to Underline instead of failing.
            if (mapperDictionary.TryGetValue(fontStyleType, out var smftpFontStyleType))
            {
                return smftpFontStyleType;
            }

            return YapDigiSMFTPFontStyleTypes.Underline;
        }

        private static Dictionary<YapFontStyleTypes, YapDigiSMFTPFontStyleTypes> mapperDictionary = new Dictionary<YapFontStyleTypes, YapDigiSMFTPFontStyleTypes>()
        {
            { YapFontStyleTypes.Bold, YapDigiSMFTPFontStyleTypes.Bold },
            { YapFontStyleTypes.Frame, YapDigiSMFTPFontStyleTypes.Frame },
            { YapFontStyleTypes.Invert, YapDigiSMFTPFontStyleTypes.Invert },
            { YapFontStyleTypes.Normal, YapDigiSMFTPFontStyleTypes.Normal },
            { YapFontStyleTypes.Underline, YapDigiSMFTPFontStyleTypes.Underline }
        };
    }
}
