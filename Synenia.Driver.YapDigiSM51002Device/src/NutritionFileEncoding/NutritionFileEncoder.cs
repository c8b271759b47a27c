/*
 * Serializes one nutrition record into the caller's byte array as a block of exactly 352 bytes
 * starting at index y, then leaves y just past that block. ProcessJob writes the parts in a fixed
 * order: a BCD record number, a reserved length slot, two 40-byte text areas each followed by a
 * zero byte, and a few header numbers. Next come two energy entries (kJ, then kcal), an energy
 * percentage, and 33 nutrient slots, each found by name in the record's Fields list. Each energy
 * or nutrient value is stored as a scaled integer plus a count of decimal places. A missing field
 * or a gap is skipped by moving y, so those bytes keep whatever the array already held. The total
 * byte count is written into the reserved slot last, because it is known only once the layout is
 * complete.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;

using EncodeJobs;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
namespace NutritionFileEncoding
{
    /// <summary>
    /// Encode job for nutrition records. It declares no fields, so everything ProcessJob needs
    /// comes from its arguments, and the same instance can encode one record after another.
    /// </summary>
    internal sealed class NutritionFileEncoder : EncodeJobBase
    {
        #region Exported Methods
        /// <summary>
        /// Passes the device straight to the EncodeJobBase constructor and adds no setup of its
        /// own. NoInlining stops the JIT from inlining this call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public NutritionFileEncoder(YapDigiAbstractDevice o) : base(o) { }
        #endregion
        #region Implementation
        /// <summary>
        /// The caller must pass a YapDigiNutritionFile as o and an array x with room for every
        /// index written from y onward. y is passed by reference, so on return it is exactly 352
        /// past its starting value, which is where the next record can begin. Bytes are placed only
        /// by index and nothing is cleared first, so any position this method skips keeps its
        /// earlier content.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ProcessJob(YapDigiAbstractFile o, ref byte[] x, ref int y)
        {
            // The as cast gives null for any other file type, and every property read below needs
            // a real nutrition file, so only nutrition files may be routed here.
            YapDigiNutritionFile buffer = o as YapDigiNutritionFile;
            // Start of the record. It is kept so the length can be taken at the end as y minus
            // this value.
            int serializationLength = y;
            // Offset 0: the record number, taken from the first four bytes that IntToBCD returns
            // for width 4. They are copied one at a time so y moves by exactly four.
            byte[] buf = this.IntToBCD(buffer.NutritionNumber, 4);
            x[y++] = buf[0];
            x[y++] = buf[1];
            x[y++] = buf[2];
            x[y++] = buf[3];
            // Offset 4: the length field. It can be filled only after the whole record is laid
            // out, so its position is remembered here. Four bytes are reserved, but only the first
            // two are written at the end.
            int lengthOffset = y;
            ++y; ++y; ++y; ++y;
            // Offset 8: the serving size text comes next.
            string sstr32 = buffer.ServingSize;
            buf = this.StringToBytes(sstr32);
            int ssstr32 = buf.Length;
            // The loop always moves y forty places, whatever the text length. Bytes past the
            // fortieth are dropped, and a shorter text leaves the rest of the area skipped, not
            // zeroed. For example, a 12-byte text fills offsets 8 to 19, and offsets 20 to 47 keep
            // their earlier content.
            for (int i = 0; i < 40; i++)
            {
                if (i < ssstr32)
                    x[y++] = buf[i];
                else
                    ++y;
            }
            // Offset 48: a zero byte always follows the 40-byte area, so even a text that fills
            // all forty places is followed by a terminator.
            x[y++] = 0;
            // Offset 49: the serving container text, laid out like the serving size, with forty
            // places at 49 to 88. The same buffer and length variables are reused, because the
            // serving size bytes were already copied.
            sstr32 = buffer.ServingContainer;
            buf = this.StringToBytes(sstr32);
            ssstr32 = buf.Length;
            // Same fixed forty-step walk. Text longer than forty bytes is cut off, and shorter
            // text leaves the rest of 49 to 88 unwritten.
            for (int i = 0; i < 40; i++)
            {
                if (i < ssstr32)
                    x[y++] = buf[i];
                else
                    ++y;
            }
            // Offset 89: the terminator for the container text.
            x[y++] = 0;
            // Offset 90: SelectionOf100 stored as a single byte through a cast. The increment
            // after it skips offset 91.
            x[y++] = ((byte)buffer.SelectionOf100);
            ++y;
            // Offsets 92 to 95: UnitWeightPortion as four bytes from IntToBCD, the same width as
            // the record number.
            buf = this.IntToBCD(buffer.UnitWeightPortion, 4);
            x[y++] = buf[0];
            x[y++] = buf[1];
            x[y++] = buf[2];
            x[y++] = buf[3];
            // Offsets 96 and 97 are passed over and never written.
            ++y;
            ++y;
            // Offsets 98 and 99: the portion count, in the two bytes IntToBCD returns for width 2.
            buf = this.IntToBCD(buffer.NumberOfPortfions, 2);
            x[y++] = buf[0];
            x[y++] = buf[1];
            // Scratch variables shared by every energy and nutrient block below. The count holds
            // the decimal places for the current value, and the item holds the field just looked
            // up. Each block that finds its field recomputes the count before using it, so a value
            // left by an earlier block never carries into a later slot.
            int calParameterOffsetFieldsUnionCount;
            YapDigiNutritionField calParameterOffsetFieldsUnionItem;
            calParameterOffsetFieldsUnionCount = 0;
            // Offsets 100 to 103: energy in kilojoules. Only a field named EnergyAmount whose unit
            // is Kj qualifies. If the list holds several such fields, FirstOrDefault takes the
            // first one in list order.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.EnergyAmount && field.NumericValueUnitSymbol == YapNutritionUnitSymbolTypes.Kj);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                // Decimal places are counted from the printed text of the fraction after rounding
                // it to three places, minus the two characters for the leading zero and the
                // separator. For 2.5 the fraction prints as "0.5", giving 1. For 3.125 it prints
                // as "0.125", giving 3. A value with more decimals is held to at most three by the
                // rounding.
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                // A whole number has fraction 0, which prints as "0", so the count is 1 - 2 = -1
                // and this clamp raises it to 0. The same happens when a fraction such as 0.9996
                // rounds up to 1 and prints as "1".
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                // The width test uses the printed length of the original value, including the
                // digits before the point and the separator.
                int len = energyAmount.ToString().Length;
                // Each character beyond five removes one decimal place. For 123.456 the count
                // starts at 3 and the text is seven characters long, so the count drops to 1 and
                // the value is rounded to 123.5.
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    // The count cannot go below zero. For 123456.78 the count starts at 2, the
                    // nine-character text pushes it to -2, and the clamp sets it to 0, so the
                    // value is rounded to 123457.
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    // Midpoints go to the even neighbour. For example, 10.125 has three places but
                    // six characters, so it is rounded to two places and becomes 10.12, not 10.13.
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                // The value is multiplied by ten to the power of the count and rounded to a whole
                // number before the two-byte BCD call. 123.5 with count 1 becomes 1235, and 2.5
                // with count 1 becomes 25. A value of five or fewer characters skips the rounding
                // above, so this Math.Round, which also sends halves to even, is the only rounding
                // its value gets.
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                // The decimal count follows the two value bytes, so a stored 1235 with count 1
                // stands for 123.5.
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                // The unit byte is the enum member cast to byte. Here it is always the Kj member,
                // because the lookup filtered on that unit.
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
            }
            else
            {
                // Without a kJ field, offsets 100 to 103 are skipped and keep their earlier
                // content.
                ++y; ++y; ++y; ++y;
            }
            // Offsets 104 and 105 sit between the two energy entries and are never written.
            ++y; ++y;
            // Offsets 106 to 109: energy in kilocalories, chosen and encoded the same way as the
            // kJ entry but filtered on Kcal. A record may hold either entry, both, or neither, and
            // each one is looked up on its own.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.EnergyAmount && field.NumericValueUnitSymbol == YapNutritionUnitSymbolTypes.Kcal);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                // For 99.99 the fraction rounds to 0.99, which gives two places. The text is
                // exactly five characters, so nothing is trimmed, and 9999 is stored with count 2.
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    // For 1000.5 the single decimal place is lost to the six-character text, and
                    // rounding to even gives 1000 rather than 1001.
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                // Rounding the scaled product before the int cast means a product that lands
                // slightly below a whole number, as binary fractions can, is stored as that whole
                // number rather than truncated.
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                // Here the unit byte is always the Kcal member.
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
            }
            else
            {
                // Without a kcal field, offsets 106 to 109 are skipped.
                ++y; ++y; ++y; ++y;
            }
            // Offsets 110 and 111: the energy percentage. This lookup ignores the unit, so it
            // takes the first EnergyAmount field in list order, whether kJ or kcal, and uses only
            // its PercentageValue.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.EnergyAmount);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                // The int cast drops any fraction before BCD encoding, so 12.9 percent is stored
                // as 12. The percentage gets no decimal count.
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                // With no energy field of any unit, both percentage positions are skipped.
                ++y; ++y;
            }
            // Offsets 112 to 117: protein. From here on, every nutrient uses the same six-byte
            // slot: two value bytes, the decimal count, the unit byte and two percentage bytes.
            // The lookup matches on name only, so the first field with that name is used whatever
            // its unit.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.Protein);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                // For 45.25 the fraction gives two places and the text is five characters long, so
                // the stored pair is 4525 with count 2.
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
                // Unlike the energy entries, which keep their percentage in a separate slot, each
                // nutrient appends its own percentage after the unit byte.
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                // A missing protein field skips all six positions, so every later slot keeps its
                // fixed offset. Because every branch advances y by the same amount, the record
                // length never depends on which fields are present.
                ++y; ++y; ++y; ++y; ++y; ++y;
            }
            // Offsets 118 to 123: total fat. 0.75 prints its fraction as "0.75", giving two
            // places, and is stored as 75.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.TotalFat);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                ++y; ++y; ++y; ++y; ++y; ++y;
            }
            // Offsets 124 to 129: monounsaturated fat. A whole value such as 12 gets count 0 and
            // is stored as 12.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.Monounsaturated);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                ++y; ++y; ++y; ++y; ++y; ++y;
            }
            // Offsets 130 to 135: polyunsaturated fat. For 1.05 the fraction rounds to 0.05 and
            // prints in four characters, giving two places. 1.05 times 100 is then rounded to 105.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.Polyunsaturated);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                ++y; ++y; ++y; ++y; ++y; ++y;
            }
            // Offsets 136 to 141: conjugated linoleic acid. 0.1234 starts with three places from
            // its fraction rounded to 0.123. Its six-character text removes one place, so it is
            // rounded to 0.12 and stored as 12 with count 2.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.ConjugatedLinoleicAcid);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                ++y; ++y; ++y; ++y; ++y; ++y;
            }
            // Offsets 142 to 147: arginine. A five-digit whole value such as 12345 prints in
            // exactly five characters, so nothing is trimmed and 12345 goes to IntToBCD with count
            // 0.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.Arginine);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                ++y; ++y; ++y; ++y; ++y; ++y;
            }
            // Offsets 148 to 153: histidine. A six-digit whole value such as 123456 passes the
            // width test, but its count is already 0 and is clamped there, so the value is not
            // shortened and reaches IntToBCD as 123456.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.Histidine);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                ++y; ++y; ++y; ++y; ++y; ++y;
            }
            // Offsets 154 to 159: isoleucine. A field whose value is 0 prints as "0", gets count 0
            // and is written as real bytes, whereas an absent field leaves the slot unwritten.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.Isoleucine);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                ++y; ++y; ++y; ++y; ++y; ++y;
            }
            // Offsets 160 to 165: leucine. For 45.6 the fraction is about 0.6000000000000014 in
            // binary floating point. Rounding it to three places before printing gives "0.6",
            // which is why the count is 1 and not a long run of digits.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.Leucine);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                ++y; ++y; ++y; ++y; ++y; ++y;
            }
            // Offsets 166 to 171: lysine. The unit byte carries whatever unit the field holds,
            // because the name-only lookup places no limit on NumericValueUnitSymbol.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.Lysine);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                ++y; ++y; ++y; ++y; ++y; ++y;
            }
            // Offsets 172 to 177: methionine. If Fields lists this name twice, only the first
            // entry is encoded and the later one is ignored.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.Methionine);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                ++y; ++y; ++y; ++y; ++y; ++y;
            }
            // Offsets 178 to 183: phenylalanine. For 7.9996 the fraction rounds up to 1 and prints
            // as "1", so the count clamps to 0 and the final rounding stores 8.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.Phenylalanine);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                ++y; ++y; ++y; ++y; ++y; ++y;
            }
            // Offsets 184 to 189: serine. 3.125 prints in exactly five characters, so all three
            // places are kept and 3125 is stored with count 3.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.Serine);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                ++y; ++y; ++y; ++y; ++y; ++y;
            }
            // Offsets 190 to 195: threonine. The count byte is a plain cast of the clamped count.
            // For a non-negative value it is 0, 1, 2 or 3, since the fraction is rounded to three
            // places before its text is measured.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.Threonine);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                ++y; ++y; ++y; ++y; ++y; ++y;
            }
            // Offsets 196 to 201: tryptophan. The percentage at 200 and 201 is encoded without the
            // scaling that the value bytes get.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.Tryptophan);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                ++y; ++y; ++y; ++y; ++y; ++y;
            }
            // Offsets 202 to 207: tyrosine. Each nutrient block runs the same steps in the same
            // order, so a change to the value encoding has to be made identically in every slot,
            // or the slots would disagree on how a count is read.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.Tyrosine);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                ++y; ++y; ++y; ++y; ++y; ++y;
            }
            // Offsets 208 to 213: valine. Fields is scanned from its start for each lookup, and
            // there are 36 lookups in all (three for energy and one per nutrient).
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.Valine);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                ++y; ++y; ++y; ++y; ++y; ++y;
            }
            // Offsets 214 to 219: alanine. For a value whose fraction is below 0.0005, such as
            // 4.0004, the fraction rounds to 0, so the value counts as whole and is stored as 4.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.Alanine);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                ++y; ++y; ++y; ++y; ++y; ++y;
            }
            // Offsets 220 to 225: aspartic acid. The slot width is fixed, so adding or removing a
            // nutrient block would shift every later offset and change the 352-byte total written
            // into the length field.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.AsparticAcid);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                ++y; ++y; ++y; ++y; ++y; ++y;
            }
            // Offsets 226 to 231: glutamic acid. The value and the percentage go through separate
            // IntToBCD calls, and only the first two bytes of each result are copied.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.GlutamicAcid);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                ++y; ++y; ++y; ++y; ++y; ++y;
            }
            // Offsets 232 to 237: glycine. The leading zero counts toward the five characters, so
            // 0.125 prints as exactly five and is stored as 125 with count 3.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.Glycine);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                ++y; ++y; ++y; ++y; ++y; ++y;
            }
            // Offsets 238 to 243: proline. 12.5 prints in four characters, keeps its one place and
            // is stored as 125 with count 1.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.Proline);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                ++y; ++y; ++y; ++y; ++y; ++y;
            }
            // Offsets 244 to 249: cholesterol. A short whole value such as 300 is stored as 300
            // with count 0.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.Cholesterol);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                ++y; ++y; ++y; ++y; ++y; ++y;
            }
            // Offsets 250 to 255: total carbohydrate. 56.78 has two places and five characters, so
            // it is stored as 5678 with count 2.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.CarbohydrateTotal);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                ++y; ++y; ++y; ++y; ++y; ++y;
            }
            // Offsets 256 to 261: alcohol. 156.78 has two places but a six-character text, so one
            // place is dropped. The value is rounded to 156.8 and stored as 1568 with count 1.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.Alcohol);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                ++y; ++y; ++y; ++y; ++y; ++y;
            }
            // Offsets 262 to 267: sodium. 2345.6 loses its only decimal place to the six-character
            // limit and rounds up to 2346 with count 0.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.Sodium);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                ++y; ++y; ++y; ++y; ++y; ++y;
            }
            // Offsets 268 to 273: caffeine. The width test prints the original value, not the
            // rounded fraction. For 9.9996 the count ends at 0 both from the fraction and from the
            // trim, and Math.Round stores 10.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.Caffeine);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                ++y; ++y; ++y; ++y; ++y; ++y;
            }
            // Offsets 274 to 279: potassium. The percentage bytes at 278 and 279 are written
            // whenever the field exists, whatever PercentageValue holds, zero included.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.Potassium);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                ++y; ++y; ++y; ++y; ++y; ++y;
            }
            // Offsets 280 to 285: trans fat. 0.05 gets count 2 from its "0.05" text, so the stored
            // 5 with count 2 stands for 0.05.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.TransFat);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                ++y; ++y; ++y; ++y; ++y; ++y;
            }
            // Offsets 286 to 291: fiber. 3.7 gets one place and is stored as 37, and the unit byte
            // at 289 is the field's own unit cast to byte.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.Fiber);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                ++y; ++y; ++y; ++y; ++y; ++y;
            }
            // Offsets 292 to 297: fructose. 0.001 is the smallest fraction the three-place
            // rounding keeps. It gets count 3 and is stored as 1.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.Fructose);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                ++y; ++y; ++y; ++y; ++y; ++y;
            }
            // Offsets 298 to 303: galactose. If it is absent, the six bytes are skipped, and the
            // maltose slot after it stays at offset 304.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.Galactose);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                ++y; ++y; ++y; ++y; ++y; ++y;
            }
            // Offsets 304 to 309: maltose, the last nutrient slot. After it, y is 310 bytes past
            // the record start.
            calParameterOffsetFieldsUnionItem = buffer.Fields.FirstOrDefault(field => field.FieldName == YapNutritionFieldNames.Maltose);
            if (calParameterOffsetFieldsUnionItem != null)
            {
                calParameterOffsetFieldsUnionCount = Math.Round(calParameterOffsetFieldsUnionItem.NumericValue % 1, 3).ToString().Length - 2;
                calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                Double energyAmount = calParameterOffsetFieldsUnionItem.NumericValue;
                int len = energyAmount.ToString().Length;
                if (len > 5)
                {
                    calParameterOffsetFieldsUnionCount -= len - 5;
                    calParameterOffsetFieldsUnionCount = calParameterOffsetFieldsUnionCount > 0 ? calParameterOffsetFieldsUnionCount : 0;
                    energyAmount = Math.Round(energyAmount, calParameterOffsetFieldsUnionCount, MidpointRounding.ToEven);
                }
                buf = this.IntToBCD((int)Math.Round(energyAmount * Math.Pow(10.0, calParameterOffsetFieldsUnionCount)), 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
                x[y++] = ((byte)calParameterOffsetFieldsUnionCount);
                x[y++] = ((byte)calParameterOffsetFieldsUnionItem.NumericValueUnitSymbol);
                buf = this.IntToBCD((int)calParameterOffsetFieldsUnionItem.PercentageValue, 2);
                x[y++] = buf[0];
                x[y++] = buf[1];
            }
            else
            {
                ++y; ++y; ++y; ++y; ++y; ++y;
            }
            // Offsets 310 to 351 form a 42-byte tail that is never written, which brings every
            // record to 352 bytes.
            y = y + 42;
            // The length is y minus the record start, which is 352 for this layout. It is passed
            // to IntToHexBigEndian with width 2.
            buf = this.IntToHexBigEndian(y - serializationLength, 2);
            // Only the first two of the four reserved bytes at offset 4 receive the length, so
            // offsets 6 and 7 keep their earlier content. y is not changed here, so the caller
            // sees it 352 past where it started.
            x[lengthOffset++] = buf[0];
            x[lengthOffset] = buf[1];
        }
        #endregion
    }
}
