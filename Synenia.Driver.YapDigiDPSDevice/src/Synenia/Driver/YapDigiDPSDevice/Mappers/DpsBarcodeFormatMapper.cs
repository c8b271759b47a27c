/*
 * Converts barcode layouts between the shared print-format enums and the DPS device enum, in both
 * directions. The first Map chooses its result from a format together with a side (Left or Right):
 * the Left branch yields the P-named DPS layouts, and the Right branch yields W-named ones, except
 * for a handful of formats that get the same value on both sides. The second Map splits a DPS
 * value back into a format and a side, returned together in a Tuple. The two methods are not exact
 * inverses, because several format and side pairs collapse onto one DPS value and the reverse
 * lookup can name only one of them.
 */
using System;
using Synenia.Driver.YapDigiDPSDevice.Enums;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiDPSDevice.Mappers
{
    /// <summary>
    /// Holds no fields, so one instance can serve any number of calls in any order.
    /// </summary>
    public class DpsBarcodeFormatMapper
    {
        /// <summary>
        /// Returns DPS Default in three cases: when the side is neither Left nor Right, when the
        /// format is Custom, and for any format without a case; NonBarcod becomes NonBarcode
        /// whichever side is given.
        /// </summary>
        public YapDigiDPSBarcodeFormatTypes Map(YapBarcodeFormatTypes barcodeFormat, YapBarcodeRightSideTypes barcodeRightSide)
        {
            // Left-side table, whose results come from the P-named group of the DPS enum.
            if (barcodeRightSide == YapBarcodeRightSideTypes.Left)
            {
                switch (barcodeFormat)
                {
                    // The reverse Map turns DPS Default into YapBarcodeFormatTypes.Default, not
                    // Custom, so Custom does not come back unchanged from a round trip.
                    case YapBarcodeFormatTypes.Custom:
                        return YapDigiDPSBarcodeFormatTypes.Default;
                    // F1F2CccccPppPCd, F2CCCCCPcdPppPCd and F1F2CCCCCPcdPppPCd all land on
                    // F1F2_CCCCC_PCD_PPPP_CD. For example, Map(F1F2CccccPppPCd, Left) gives
                    // F1F2_CCCCC_PCD_PPPP_CD, and mapping that back gives (F2CCCCCPcdPppPCd,
                    // Left).
                    case YapBarcodeFormatTypes.F1F2CccccPppPCd:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCCC_PCD_PPPP_CD;
                    // Shares F1F2_CCCCCC_PPPP_CD with F1F2CcccccPppPCd further down, and the
                    // reverse Map answers with F1F2CcccccPppPCd.
                    case YapBarcodeFormatTypes.F2CccccPppPCd:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCCCC_PPPP_CD;
                    case YapBarcodeFormatTypes.F1F2CcPppppppPCd:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CC_PPPPPPPP_CD;
                    case YapBarcodeFormatTypes.F1F2CccPpppppPCd:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCC_PPPPPPP_CD;
                    case YapBarcodeFormatTypes.F1F2CccccPcdPppppPCd:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCC_PCD_PPPPP_CD;
                    case YapBarcodeFormatTypes.F2CccccPppppPCd:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCC_PPPPPP_CD;
                    case YapBarcodeFormatTypes.F1F2CccccT0PppPCd:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCCC_0_PPPP_CD;
                    // This case and F1F2CccccccccC below give the same DPS value in the Right
                    // table too, so the side cannot be recovered from the result; the reverse Map
                    // reports Left for both.
                    case YapBarcodeFormatTypes.F1F2CcccccPCd:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCCC_CD;
                    case YapBarcodeFormatTypes.F2CCCCCPcdPppPCd:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCCC_PCD_PPPP_CD;
                    case YapBarcodeFormatTypes.F1F2CCCCCPcdPppPCd:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCCC_PCD_PPPP_CD;
                    case YapBarcodeFormatTypes.F1F2CccccPppppPCd:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCCC_PPPPP_CD;
                    case YapBarcodeFormatTypes.F1F2CcccccPppPCd:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCCCC_PPPP_CD;
                    case YapBarcodeFormatTypes.F1F2CccccccccC:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCCCCCCCC_CD;
                    case YapBarcodeFormatTypes.F2CcPppPCd:
                        return YapDigiDPSBarcodeFormatTypes.F2_CC_PPPP_CD;
                    case YapBarcodeFormatTypes.F2CccccPcdPppppPCd:
                        return YapDigiDPSBarcodeFormatTypes.F2_CCCCC_PCD_PPPPP_CD;
                    case YapBarcodeFormatTypes.F2CccccPppppppPCd:
                        return YapDigiDPSBarcodeFormatTypes.F2_CCCCC_PPPPPP_CD;
                    case YapBarcodeFormatTypes.F2CcccccPppPCd:
                        return YapDigiDPSBarcodeFormatTypes.F2_CCCCCC_PCD_PPPP_CD;
                    case YapBarcodeFormatTypes.F2CcccccPppppPCd:
                        return YapDigiDPSBarcodeFormatTypes.F2_CCCCCC_PPPPP_CD;
                    case YapBarcodeFormatTypes.NonBarcod:
                        return YapDigiDPSBarcodeFormatTypes.NonBarcode;
                    // Any format member without a case in this switch falls through to Default
                    // rather than throwing.
                    default:
                        return YapDigiDPSBarcodeFormatTypes.Default;
                }
            }
            // Right-side table: the same set of cases as the Left one, but most results swap the P
            // groups for W groups, e.g. F1F2CcPppppppPCd gives F1F2_CC_WWWWWWWW_CD here and
            // F1F2_CC_PPPPPPPP_CD on the Left.
            if (barcodeRightSide == YapBarcodeRightSideTypes.Right)
            {
                switch (barcodeFormat)
                {
                    case YapBarcodeFormatTypes.Custom:
                        return YapDigiDPSBarcodeFormatTypes.Default;
                    // These first two mapped cases return the same P-named values as in the Left
                    // table, so a Right side given with F1F2CccccPppPCd or F2CccccPppPCd comes
                    // back as Left from the reverse Map.
                    case YapBarcodeFormatTypes.F1F2CccccPppPCd:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCCC_PCD_PPPP_CD;
                    case YapBarcodeFormatTypes.F2CccccPppPCd:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCCCC_PPPP_CD;
                    case YapBarcodeFormatTypes.F1F2CcPppppppPCd:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CC_WWWWWWWW_CD;
                    case YapBarcodeFormatTypes.F1F2CccPpppppPCd:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCC_WWWWWW_CD;
                    case YapBarcodeFormatTypes.F1F2CccccPcdPppppPCd:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCC_WCD_WWWWW_CD;
                    case YapBarcodeFormatTypes.F2CccccPppppPCd:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCC_WWWWWW_CD;
                    case YapBarcodeFormatTypes.F1F2CccccT0PppPCd:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCCC_0_WWWW_CD;
                    case YapBarcodeFormatTypes.F1F2CcccccPCd:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCCC_CD;
                    // Both spellings of this format share F1F2_CCCCC_WCD_WWWW_CD, and reading it
                    // back yields F1F2CCCCCPcdPppPCd with Right.
                    case YapBarcodeFormatTypes.F2CCCCCPcdPppPCd:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCCC_WCD_WWWW_CD;
                    case YapBarcodeFormatTypes.F1F2CCCCCPcdPppPCd:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCCC_WCD_WWWW_CD;
                    case YapBarcodeFormatTypes.F1F2CccccPppppPCd:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCCC_WWWWW_CD;
                    case YapBarcodeFormatTypes.F1F2CcccccPppPCd:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCCCC_WWWW_CD;
                    // Identical to the Left result, so the reverse Map reports Left for it.
                    case YapBarcodeFormatTypes.F1F2CccccccccC:
                        return YapDigiDPSBarcodeFormatTypes.F1F2_CCCCCCCCCC_CD;
                    case YapBarcodeFormatTypes.F2CcPppPCd:
                        return YapDigiDPSBarcodeFormatTypes.F2_CC_WWWW_CD;
                    case YapBarcodeFormatTypes.F2CccccPcdPppppPCd:
                        return YapDigiDPSBarcodeFormatTypes.F2_CCCCC_WCD_WWWWW_CD;
                    case YapBarcodeFormatTypes.F2CccccPppppppPCd:
                        return YapDigiDPSBarcodeFormatTypes.F2_CCCCC_WWWWWW_CD;
                    case YapBarcodeFormatTypes.F2CcccccPppPCd:
                        return YapDigiDPSBarcodeFormatTypes.F2_CCCCCC_WCD_WWWW_CD;
                    case YapBarcodeFormatTypes.F2CcccccPppppPCd:
                        return YapDigiDPSBarcodeFormatTypes.F2_CCCCCC_WWWWW_CD;
                    case YapBarcodeFormatTypes.NonBarcod:
                        return YapDigiDPSBarcodeFormatTypes.NonBarcode;
                    default:
                        return YapDigiDPSBarcodeFormatTypes.Default;
                }
            }
            // Reached for any side value other than Left or Right, including an integer cast to
            // the enum that matches no member.
            return YapDigiDPSBarcodeFormatTypes.Default;
        }

        /// <summary>
        /// Inverse lookup: every W-named DPS value comes back with Right, and every P-named value,
        /// plus NonBarcode, comes back with Left. The Tuple carries the format as Item1 and the
        /// side as Item2.
        /// </summary>
        public Tuple<YapBarcodeFormatTypes, YapBarcodeRightSideTypes> Map(YapDigiDPSBarcodeFormatTypes barcodeFormat)
        {
            // Every case, including default, overwrites both variables, so these starting values
            // never reach the return.
            var right = YapBarcodeRightSideTypes.Left;
            var format = YapBarcodeFormatTypes.F1F2CcPppppppPCd;
            switch (barcodeFormat)
            {
                case YapDigiDPSBarcodeFormatTypes.F1F2_CC_PPPPPPPP_CD:
                    right = YapBarcodeRightSideTypes.Left;
                    format = YapBarcodeFormatTypes.F1F2CcPppppppPCd;
                    break;
                case YapDigiDPSBarcodeFormatTypes.F1F2_CC_WWWWWWWW_CD:
                    right = YapBarcodeRightSideTypes.Right;
                    format = YapBarcodeFormatTypes.F1F2CcPppppppPCd;
                    break;
                case YapDigiDPSBarcodeFormatTypes.F1F2_CCC_PPPPPPP_CD:
                    right = YapBarcodeRightSideTypes.Left;
                    format = YapBarcodeFormatTypes.F1F2CccPpppppPCd;
                    break;
                case YapDigiDPSBarcodeFormatTypes.F1F2_CCC_WWWWWW_CD:
                    right = YapBarcodeRightSideTypes.Right;
                    format = YapBarcodeFormatTypes.F1F2CccPpppppPCd;
                    break;
                case YapDigiDPSBarcodeFormatTypes.F1F2_CCCC_PCD_PPPPP_CD:
                    right = YapBarcodeRightSideTypes.Left;
                    format = YapBarcodeFormatTypes.F1F2CccccPcdPppppPCd;
                    break;
                case YapDigiDPSBarcodeFormatTypes.F1F2_CCCC_PPPPPP_CD:
                    right = YapBarcodeRightSideTypes.Left;
                    format = YapBarcodeFormatTypes.F2CccccPppppPCd;
                    break;
                case YapDigiDPSBarcodeFormatTypes.F1F2_CCCC_WCD_WWWWW_CD:
                    right = YapBarcodeRightSideTypes.Right;
                    format = YapBarcodeFormatTypes.F1F2CccccPcdPppppPCd;
                    break;
                case YapDigiDPSBarcodeFormatTypes.F1F2_CCCC_WWWWWW_CD:
                    right = YapBarcodeRightSideTypes.Right;
                    format = YapBarcodeFormatTypes.F2CccccPppppPCd;
                    break;
                case YapDigiDPSBarcodeFormatTypes.F1F2_CCCCC_0_PPPP_CD:
                    right = YapBarcodeRightSideTypes.Left;
                    format = YapBarcodeFormatTypes.F1F2CccccT0PppPCd;
                    break;
                case YapDigiDPSBarcodeFormatTypes.F1F2_CCCCC_0_WWWW_CD:
                    right = YapBarcodeRightSideTypes.Right;
                    format = YapBarcodeFormatTypes.F1F2CccccT0PppPCd;
                    break;
                // Both sides produce this value in the forward Map, but it always reads back as
                // Left.
                case YapDigiDPSBarcodeFormatTypes.F1F2_CCCCC_CD:
                    right = YapBarcodeRightSideTypes.Left;
                    format = YapBarcodeFormatTypes.F1F2CcccccPCd;
                    break;
                // The one reverse answer for three Left-side formats and for F1F2CccccPppPCd given
                // with Right, which all map onto this value.
                case YapDigiDPSBarcodeFormatTypes.F1F2_CCCCC_PCD_PPPP_CD:
                    right = YapBarcodeRightSideTypes.Left;
                    format = YapBarcodeFormatTypes.F2CCCCCPcdPppPCd;
                    break;
                case YapDigiDPSBarcodeFormatTypes.F1F2_CCCCC_PPPPP_CD:
                    right = YapBarcodeRightSideTypes.Left;
                    format = YapBarcodeFormatTypes.F1F2CccccPppppPCd;
                    break;
                case YapDigiDPSBarcodeFormatTypes.F1F2_CCCCC_WCD_WWWW_CD:
                    right = YapBarcodeRightSideTypes.Right;
                    format = YapBarcodeFormatTypes.F1F2CCCCCPcdPppPCd;
                    break;
                case YapDigiDPSBarcodeFormatTypes.F1F2_CCCCC_WWWWW_CD:
                    right = YapBarcodeRightSideTypes.Right;
                    format = YapBarcodeFormatTypes.F1F2CccccPppppPCd;
                    break;
                // F2CccccPppPCd from either side and F1F2CcccccPppPCd from the Left all produce
                // this value, and it reads back as F1F2CcccccPppPCd with Left.
                case YapDigiDPSBarcodeFormatTypes.F1F2_CCCCCC_PPPP_CD:
                    right = YapBarcodeRightSideTypes.Left;
                    format = YapBarcodeFormatTypes.F1F2CcccccPppPCd;
                    break;
                case YapDigiDPSBarcodeFormatTypes.F1F2_CCCCCC_WWWW_CD:
                    right = YapBarcodeRightSideTypes.Right;
                    format = YapBarcodeFormatTypes.F1F2CcccccPppPCd;
                    break;
                // Like F1F2_CCCCC_CD, this value comes from both sides but reads back as Left
                // only.
                case YapDigiDPSBarcodeFormatTypes.F1F2_CCCCCCCCCC_CD:
                    right = YapBarcodeRightSideTypes.Left;
                    format = YapBarcodeFormatTypes.F1F2CccccccccC;
                    break;
                case YapDigiDPSBarcodeFormatTypes.F2_CC_PPPP_CD:
                    right = YapBarcodeRightSideTypes.Left;
                    format = YapBarcodeFormatTypes.F2CcPppPCd;
                    break;
                case YapDigiDPSBarcodeFormatTypes.F2_CC_WWWW_CD:
                    right = YapBarcodeRightSideTypes.Right;
                    format = YapBarcodeFormatTypes.F2CcPppPCd;
                    break;
                case YapDigiDPSBarcodeFormatTypes.F2_CCCCC_PCD_PPPPP_CD:
                    right = YapBarcodeRightSideTypes.Left;
                    format = YapBarcodeFormatTypes.F2CccccPcdPppppPCd;
                    break;
                case YapDigiDPSBarcodeFormatTypes.F2_CCCCC_PPPPPP_CD:
                    right = YapBarcodeRightSideTypes.Left;
                    format = YapBarcodeFormatTypes.F2CccccPppppppPCd;
                    break;
                case YapDigiDPSBarcodeFormatTypes.F2_CCCCC_WCD_WWWWW_CD:
                    right = YapBarcodeRightSideTypes.Right;
                    format = YapBarcodeFormatTypes.F2CccccPcdPppppPCd;
                    break;
                case YapDigiDPSBarcodeFormatTypes.F2_CCCCC_WWWWWW_CD:
                    right = YapBarcodeRightSideTypes.Right;
                    format = YapBarcodeFormatTypes.F2CccccPppppppPCd;
                    break;
                case YapDigiDPSBarcodeFormatTypes.F2_CCCCCC_PCD_PPPP_CD:
                    right = YapBarcodeRightSideTypes.Left;
                    format = YapBarcodeFormatTypes.F2CcccccPppPCd;
                    break;
                case YapDigiDPSBarcodeFormatTypes.F2_CCCCCC_PPPPP_CD:
                    right = YapBarcodeRightSideTypes.Left;
                    format = YapBarcodeFormatTypes.F2CcccccPppppPCd;
                    break;
                case YapDigiDPSBarcodeFormatTypes.F2_CCCCCC_WCD_WWWW_CD:
                    right = YapBarcodeRightSideTypes.Right;
                    format = YapBarcodeFormatTypes.F2CcccccPppPCd;
                    break;
                case YapDigiDPSBarcodeFormatTypes.F2_CCCCCC_WWWWW_CD:
                    right = YapBarcodeRightSideTypes.Right;
                    format = YapBarcodeFormatTypes.F2CcccccPppppPCd;
                    break;
                // The side carries no meaning for NonBarcode, so Left is simply the value
                // reported.
                case YapDigiDPSBarcodeFormatTypes.NonBarcode:
                    right = YapBarcodeRightSideTypes.Left;
                    format = YapBarcodeFormatTypes.NonBarcod;
                    break;
                // DPS Default, and any value without a case, becomes YapBarcodeFormatTypes.Default
                // with Left. This is a different member from Custom, which the forward Map also
                // sends to DPS Default.
                default:
                    right = YapBarcodeRightSideTypes.Left;
                    format = YapBarcodeFormatTypes.Default;
                    break;
            }
            return new Tuple<YapBarcodeFormatTypes, YapBarcodeRightSideTypes>(format, right);
        }
    }
}
