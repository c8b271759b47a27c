/*
 * Translates barcode format values between the file-format enum YapBarcodeFormatTypes and the
 * device enum YapDigiSMFTPBarcodeFormatTypes using one static table of pairs. Converting to the
 * device enum is a key lookup, and converting back is a linear scan over the pairs for the
 * matching value, so the reverse direction depends on each device value being listed once.
 * Unmapped inputs fall back to Default when converting to the device enum.
 */
using System.Collections.Generic;
using System.Linq;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMFTPDevice.Enums;

namespace Synenia.Driver.YapDigiSMFTPDevice.Dictionaries
{
    public static class YapBarcodeFormatTypesDictionaryMapper
    {
        static YapBarcodeFormatTypesDictionaryMapper()
        {
            // Most pairs share member names, but two do not: F1F2_CC_XXXX_CD maps to
            // F2_CC_XXXX_CD, and F2_CCCCC_XXXXX_CD maps to F2_CCCCCC_XXXXX_CD. As a result,
            // mapping F2_CC_XXXX_CD back yields F1F2_CC_XXXX_CD. A new format needs one pair added
            // here, and both directions then see it.
            _mapping = new Dictionary<YapBarcodeFormatTypes, YapDigiSMFTPBarcodeFormatTypes>()
            {
                { YapBarcodeFormatTypes.Default,         YapDigiSMFTPBarcodeFormatTypes.Default },
                { YapBarcodeFormatTypes.F1F2_CCCCC_CD,   YapDigiSMFTPBarcodeFormatTypes.F1F2_CCCCC_CD },
                { YapBarcodeFormatTypes.F1F2_CCCCC_XCD_XXXX_CD, YapDigiSMFTPBarcodeFormatTypes.F1F2_CCCCC_XCD_XXXX_CD },
                { YapBarcodeFormatTypes.F1F2_CCCCCCCCCC_CD, YapDigiSMFTPBarcodeFormatTypes.F1F2_CCCCCCCCCC_CD },
                { YapBarcodeFormatTypes.F1_0_CCCCCC_XXXX_CD, YapDigiSMFTPBarcodeFormatTypes.F1_0_CCCCCC_XXXX_CD },
                { YapBarcodeFormatTypes.F2_CCCCCC_XCD_XXXX_CD, YapDigiSMFTPBarcodeFormatTypes.F2_CCCCCC_XCD_XXXX_CD },
                { YapBarcodeFormatTypes.F1F2_CCCCCC_XXXX_CD, YapDigiSMFTPBarcodeFormatTypes.F1F2_CCCCCC_XXXX_CD },
                { YapBarcodeFormatTypes.F1F2_CCCC_XXXXXX_CD, YapDigiSMFTPBarcodeFormatTypes.F1F2_CCCC_XXXXXX_CD },
                { YapBarcodeFormatTypes.F1_0_CCCCC_XCD_XXXX_CD, YapDigiSMFTPBarcodeFormatTypes.F1_0_CCCCC_XCD_XXXX_CD },
                { YapBarcodeFormatTypes.F2_CCCCC_XXXXXX_CD, YapDigiSMFTPBarcodeFormatTypes.F2_CCCCC_XXXXXX_CD },
                { YapBarcodeFormatTypes.F1F2_CC_XXXX_CD, YapDigiSMFTPBarcodeFormatTypes.F2_CC_XXXX_CD },
                { YapBarcodeFormatTypes.F1F2_CCCCC_XXXXX_CD, YapDigiSMFTPBarcodeFormatTypes.F1F2_CCCCC_XXXXX_CD },
                { YapBarcodeFormatTypes.F2_CCCCC_XXXXX_CD, YapDigiSMFTPBarcodeFormatTypes.F2_CCCCCC_XXXXX_CD },
                { YapBarcodeFormatTypes.F1F2_CCCCC_0_XXXX_CD, YapDigiSMFTPBarcodeFormatTypes.F1F2_CCCCC_0_XXXX_CD },
                { YapBarcodeFormatTypes.F1F2_CCCCC_PCD_XXXX_CD, YapDigiSMFTPBarcodeFormatTypes.F1F2_CCCCC_PCD_XXXX_CD },
                { YapBarcodeFormatTypes.F1F2_CCC_XXXXXXX_CD, YapDigiSMFTPBarcodeFormatTypes.F1F2_CCC_XXXXXXX_CD },
                { YapBarcodeFormatTypes.F1F2_CC_XXXXXXXX_CD, YapDigiSMFTPBarcodeFormatTypes.F1F2_CC_XXXXXXXX_CD },
                { YapBarcodeFormatTypes.F1F2_CCCC_XCD_XXXXX_CD, YapDigiSMFTPBarcodeFormatTypes.F1F2_CCCC_XCD_XXXXX_CD },
                { YapBarcodeFormatTypes.F2_CCCCC_XCD_XXXXX_CD, YapDigiSMFTPBarcodeFormatTypes.F2_CCCCC_XCD_XXXXX_CD },
                { YapBarcodeFormatTypes.NonBarcode,    YapDigiSMFTPBarcodeFormatTypes.NonBarcode },
                { YapBarcodeFormatTypes.CCC_WWWW_PPPPP_CD, YapDigiSMFTPBarcodeFormatTypes.CCC_WWWW_PPPPP_CD },
            };
        }


        public static YapBarcodeFormatTypes Map(YapDigiSMFTPBarcodeFormatTypes digiSMFTPBarcodeFormatType)
        {
            try
            {
                // The search visits each of the 21 pairs in turn. If a device value were listed
                // twice, the result would be whichever pair the dictionary enumerates first. When
                // nothing matches, the Key of the default pair, the enum's zero value, is returned
                // without entering the catch.
                var dictItem = _mapping
                    .FirstOrDefault(x => x.Value == digiSMFTPBarcodeFormatType);

                return dictItem.Key;
            }
            catch
            {
                return YapBarcodeFormatTypes.Default;
            }
        }


        public static YapDigiSMFTPBarcodeFormatTypes Map(YapBarcodeFormatTypes barcodeFormatType)
        {
            // Example: F1F2_CCCCC_CD is found and returned as the device member of the same name,
            // while a value not in the table returns Default.
            if (_mapping.TryGetValue(barcodeFormatType, out var digiSMFTPBarcodeFormatType))
            {
                return digiSMFTPBarcodeFormatType;
            }
            else
            {
                return YapDigiSMFTPBarcodeFormatTypes.Default;
            }
        }

        private static Dictionary<YapBarcodeFormatTypes, YapDigiSMFTPBarcodeFormatTypes> _mapping;
    }
}
