/*
 * Pairs each barcode format of the shared file model with a barcode format of the device through
 * two hand-written tables, one for each direction, handed to the EnumMapper base class. Most pairs
 * join members of the same name, but a few join differently named members. The reverse table pairs
 * those back, so a device format taken from the forward table and looked up in the reverse table
 * returns the shared format it came from. The reverse table holds one more entry than the forward
 * one, folding two device formats onto a single shared format.
 */
using Synenia.Driver.YapDevice.Utils;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using System.Collections.Generic;

namespace Synenia.Driver.YapDigiSMTCPDevice.Mappers
{
    /// <summary>
    /// The first type argument is the shared format and the second the device format, matching the
    /// key and value types of ForwardMapping and the reversed types of ReverseMapping.
    /// </summary>
    public class SmTcpBarcodeFormatMapper : EnumMapper<YapBarcodeFormatTypes, YapDigiSMTCPBarcodeFormatTypes>
    {
        /// <summary>
        /// Thirty entries, shared format to device format, built once per mapper instance by the
        /// property initializer. Three keys map to device members whose names differ from their
        /// own: F1F2_CCCC_XXXXX_CD goes to F1F2_CCCCC_CD, F1F2_CCCCC_XXXXXX_CD to
        /// F2_CCCCC_XXXXXX_CD, and F1F2_CCCCCC_XXXXX_CD to F1F2_CCCCCC_XXXX_CD. Keys must stay
        /// unique, since the collection initializer calls Add and a repeated key throws
        /// ArgumentException when the mapper is constructed. No two entries name the same device
        /// member, which lets the reverse table undo every entry.
        /// </summary>
        protected override Dictionary<YapBarcodeFormatTypes, YapDigiSMTCPBarcodeFormatTypes> ForwardMapping { get; } = new Dictionary<YapBarcodeFormatTypes, YapDigiSMTCPBarcodeFormatTypes>
        {
            { YapBarcodeFormatTypes.F1F2_CCCC_XXXXX_CD, YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCCC_CD },
            { YapBarcodeFormatTypes.F1F2_CCCC_XXXXXX_CD, YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCC_XXXXXX_CD },
            { YapBarcodeFormatTypes.F1F2_CCCCC_XXXXX_CD, YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCCC_XXXXX_CD },
            { YapBarcodeFormatTypes.F1F2_CCCCC_XXXXXX_CD, YapDigiSMTCPBarcodeFormatTypes.F2_CCCCC_XXXXXX_CD },
            { YapBarcodeFormatTypes.F1F2_CCCCC_0_XXXX_CD, YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCCC_0_XXXX_CD },
            { YapBarcodeFormatTypes.F1F2_CCCCCC_XXXXX_CD, YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCCCC_XXXX_CD },
            { YapBarcodeFormatTypes.F1F2_CCCCCCCCCC_CD, YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCCCCCCCC_CD },
            { YapBarcodeFormatTypes.F1F2_CC_XXXXXXXX_CD, YapDigiSMTCPBarcodeFormatTypes.F1F2_CC_XXXXXXXX_CD },
            { YapBarcodeFormatTypes.F1F2_CCC_XXXXXXX_CD, YapDigiSMTCPBarcodeFormatTypes.F1F2_CCC_XXXXXXX_CD },
            { YapBarcodeFormatTypes.F1F2_CCCCC_XCD_XXXX_CD, YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCCC_XCD_XXXX_CD },
            { YapBarcodeFormatTypes.F2_CCCCCC_XXXXX_CD, YapDigiSMTCPBarcodeFormatTypes.F2_CCCCCC_XXXXX_CD },
            { YapBarcodeFormatTypes.F2_CCCCCC_XCD_XXXX_CD, YapDigiSMTCPBarcodeFormatTypes.F2_CCCCCC_XCD_XXXX_CD },
            { YapBarcodeFormatTypes.CCC_WWWW_PPPPP_CD, YapDigiSMTCPBarcodeFormatTypes.CCC_WWWW_PPPPP_CD },
            { YapBarcodeFormatTypes.F1_0_CCCCC_XCD_XXXX_CD, YapDigiSMTCPBarcodeFormatTypes.F1_0_CCCCC_XCD_XXXX_CD },
            { YapBarcodeFormatTypes.F1_0_CCCCCC_XXXX_CD, YapDigiSMTCPBarcodeFormatTypes.F1_0_CCCCCC_XXXX_CD },
            { YapBarcodeFormatTypes.F1F2_CCCC_XCD_XXXXX_CD, YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCC_XCD_XXXXX_CD },
            { YapBarcodeFormatTypes.F2_CC_XXXX_CD, YapDigiSMTCPBarcodeFormatTypes.F2_CC_XXXX_CD },
            { YapBarcodeFormatTypes.F2_CCCCC_XCD_XXXXX_CD, YapDigiSMTCPBarcodeFormatTypes.F2_CCCCC_XCD_XXXXX_CD },
            { YapBarcodeFormatTypes.F1F2_CCCCC_PCD_XXXX_CD, YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCCC_PCD_XXXX_CD },
            { YapBarcodeFormatTypes.FlexiBarcode1, YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode1 },
            { YapBarcodeFormatTypes.FlexiBarcode2, YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode2 },
            { YapBarcodeFormatTypes.FlexiBarcode3, YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode3 },
            { YapBarcodeFormatTypes.FlexiBarcode4, YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode4 },
            { YapBarcodeFormatTypes.FlexiBarcode5, YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode5 },
            { YapBarcodeFormatTypes.FlexiBarcode6, YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode6 },
            { YapBarcodeFormatTypes.FlexiBarcode7, YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode7 },
            { YapBarcodeFormatTypes.FlexiBarcode8, YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode8 },
            { YapBarcodeFormatTypes.FlexiBarcode9, YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode9 },
            { YapBarcodeFormatTypes.NonBarcode1, YapDigiSMTCPBarcodeFormatTypes.NonBarcode1 },
            { YapBarcodeFormatTypes.Default, YapDigiSMTCPBarcodeFormatTypes.Default }
        };

        /// <summary>
        /// Device format to shared format, also built once per instance. Because this table is
        /// separate from ForwardMapping, a format added there needs its own entry here for the
        /// device-to-shared direction. Its first thirty entries invert the forward table exactly,
        /// including the three renamed pairs, so F2_CCCCC_XXXXXX_CD comes back as
        /// F1F2_CCCCC_XXXXXX_CD. The extra entry maps device NonBarcode2 to shared NonBarcode1.
        /// Since shared NonBarcode1 maps forward to device NonBarcode1, a NonBarcode2 taken through
        /// both tables ends up as NonBarcode1, not NonBarcode2.
        /// </summary>
        protected override Dictionary<YapDigiSMTCPBarcodeFormatTypes, YapBarcodeFormatTypes> ReverseMapping { get; } = new Dictionary<YapDigiSMTCPBarcodeFormatTypes, YapBarcodeFormatTypes>
        {
            { YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCCC_CD, YapBarcodeFormatTypes.F1F2_CCCC_XXXXX_CD },
            { YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCC_XXXXXX_CD, YapBarcodeFormatTypes.F1F2_CCCC_XXXXXX_CD },
            { YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCCC_XXXXX_CD, YapBarcodeFormatTypes.F1F2_CCCCC_XXXXX_CD },
            { YapDigiSMTCPBarcodeFormatTypes.F2_CCCCC_XXXXXX_CD, YapBarcodeFormatTypes.F1F2_CCCCC_XXXXXX_CD },
            { YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCCC_0_XXXX_CD, YapBarcodeFormatTypes.F1F2_CCCCC_0_XXXX_CD },
            { YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCCCC_XXXX_CD, YapBarcodeFormatTypes.F1F2_CCCCCC_XXXXX_CD },
            { YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCCCCCCCC_CD, YapBarcodeFormatTypes.F1F2_CCCCCCCCCC_CD },
            { YapDigiSMTCPBarcodeFormatTypes.F1F2_CC_XXXXXXXX_CD, YapBarcodeFormatTypes.F1F2_CC_XXXXXXXX_CD },
            { YapDigiSMTCPBarcodeFormatTypes.F1F2_CCC_XXXXXXX_CD, YapBarcodeFormatTypes.F1F2_CCC_XXXXXXX_CD },
            { YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCCC_XCD_XXXX_CD, YapBarcodeFormatTypes.F1F2_CCCCC_XCD_XXXX_CD },
            { YapDigiSMTCPBarcodeFormatTypes.F2_CCCCCC_XXXXX_CD, YapBarcodeFormatTypes.F2_CCCCCC_XXXXX_CD },
            { YapDigiSMTCPBarcodeFormatTypes.F2_CCCCCC_XCD_XXXX_CD, YapBarcodeFormatTypes.F2_CCCCCC_XCD_XXXX_CD },
            { YapDigiSMTCPBarcodeFormatTypes.CCC_WWWW_PPPPP_CD, YapBarcodeFormatTypes.CCC_WWWW_PPPPP_CD },
            { YapDigiSMTCPBarcodeFormatTypes.F1_0_CCCCC_XCD_XXXX_CD, YapBarcodeFormatTypes.F1_0_CCCCC_XCD_XXXX_CD },
            { YapDigiSMTCPBarcodeFormatTypes.F1_0_CCCCCC_XXXX_CD, YapBarcodeFormatTypes.F1_0_CCCCCC_XXXX_CD },
            { YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCC_XCD_XXXXX_CD, YapBarcodeFormatTypes.F1F2_CCCC_XCD_XXXXX_CD },
            { YapDigiSMTCPBarcodeFormatTypes.F2_CC_XXXX_CD, YapBarcodeFormatTypes.F2_CC_XXXX_CD },
            { YapDigiSMTCPBarcodeFormatTypes.F2_CCCCC_XCD_XXXXX_CD, YapBarcodeFormatTypes.F2_CCCCC_XCD_XXXXX_CD },
            { YapDigiSMTCPBarcodeFormatTypes.F1F2_CCCCC_PCD_XXXX_CD, YapBarcodeFormatTypes.F1F2_CCCCC_PCD_XXXX_CD },
            { YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode1, YapBarcodeFormatTypes.FlexiBarcode1 },
            { YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode2, YapBarcodeFormatTypes.FlexiBarcode2 },
            { YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode3, YapBarcodeFormatTypes.FlexiBarcode3 },
            { YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode4, YapBarcodeFormatTypes.FlexiBarcode4 },
            { YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode5, YapBarcodeFormatTypes.FlexiBarcode5 },
            { YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode6, YapBarcodeFormatTypes.FlexiBarcode6 },
            { YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode7, YapBarcodeFormatTypes.FlexiBarcode7 },
            { YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode8, YapBarcodeFormatTypes.FlexiBarcode8 },
            { YapDigiSMTCPBarcodeFormatTypes.FlexiBarcode9, YapBarcodeFormatTypes.FlexiBarcode9 },
            { YapDigiSMTCPBarcodeFormatTypes.NonBarcode1, YapBarcodeFormatTypes.NonBarcode1 },
            { YapDigiSMTCPBarcodeFormatTypes.NonBarcode2, YapBarcodeFormatTypes.NonBarcode1 },
            { YapDigiSMTCPBarcodeFormatTypes.Default, YapBarcodeFormatTypes.Default }
        };

        /// <summary>
        /// Both defaults are the Default member on their own side, which is also a pair both tables
        /// already join.
        /// </summary>
        public override YapDigiSMTCPBarcodeFormatTypes DefaultValue => YapDigiSMTCPBarcodeFormatTypes.Default;
        public override YapBarcodeFormatTypes ReverseDefaultValue => YapBarcodeFormatTypes.Default;
    }
}
