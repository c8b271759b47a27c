/*
 * Converts between the eight line gap adjustment members and the integers 0 to 7, and lets a
 * negative integer select an adjustment by its size alone.
 */
using Synenia.Driver.YapDevice.Utils;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using System;
using System.Collections.Generic;

namespace Synenia.Driver.YapDigiSMTCPDevice.Mappers
{
    public class SmTcpLabeFieldLineGapAdjustmentMapper : EnumMapper<YapDigiSMTCPLabelFieldC5LineGapAdjustment, Int32>
    {
        /// <summary>
        /// This property is expression-bodied, so every read of ForwardMapping builds a fresh
        /// dictionary, unlike the initialized properties of the other mappers. Each member N is
        /// paired with the integer N.
        /// </summary>
        protected override Dictionary<YapDigiSMTCPLabelFieldC5LineGapAdjustment, Int32> ForwardMapping => new Dictionary<YapDigiSMTCPLabelFieldC5LineGapAdjustment, Int32>
        {
            {YapDigiSMTCPLabelFieldC5LineGapAdjustment.Adjustment0, 0},
            {YapDigiSMTCPLabelFieldC5LineGapAdjustment.Adjustment1, 1},
            {YapDigiSMTCPLabelFieldC5LineGapAdjustment.Adjustment2, 2},
            {YapDigiSMTCPLabelFieldC5LineGapAdjustment.Adjustment3, 3},
            {YapDigiSMTCPLabelFieldC5LineGapAdjustment.Adjustment4, 4},
            {YapDigiSMTCPLabelFieldC5LineGapAdjustment.Adjustment5, 5},
            {YapDigiSMTCPLabelFieldC5LineGapAdjustment.Adjustment6, 6},
            {YapDigiSMTCPLabelFieldC5LineGapAdjustment.Adjustment7, 7}
        };

        public override Int32 DefaultValue => 0;
        public override YapDigiSMTCPLabelFieldC5LineGapAdjustment ReverseDefaultValue => YapDigiSMTCPLabelFieldC5LineGapAdjustment.Adjustment0;

        /// <summary>
        /// Only the integer-to-adjustment direction is overridden; the adjustment-to-integer
        /// direction is left to the base class.
        /// </summary>
        public override YapDigiSMTCPLabelFieldC5LineGapAdjustment Map(Int32 value)
        {
            // Math.Abs drops the sign, so -3 is looked up as 3, which the table pairs with
            // Adjustment3. Int32.MinValue has no positive counterpart and makes Math.Abs throw
            // OverflowException.
            value = Math.Abs(value);

            return base.Map(value);
        }
    }
}
