/*
 * Writes one nutrition record into a caller's byte buffer as a block of fixed length, 352 bytes in
 * all. The block holds a 100-byte header (record number, four reserved bytes, two 41-byte text
 * slots, selection byte, unit weight and portion count), then a 12-byte energy section, then 33
 * six-byte nutrient slots in a set order, then 42 reserved bytes. All encoding happens in
 * ProcessJob. It moves the caller's index i forward as it writes and finds each nutrient by name
 * in the file's Fields. A missing nutrient still uses up its slot, so every later slot keeps its
 * offset. The record length is written last, back into the header, once the body has been laid
 * out.
 */
using System;
using System.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.YapDigiSM51002Device.Jobs
{
    /// <summary>
    /// Примітка реалізації протоколу v 1.01 від 17.02.21
    /// 
    /// Для того щоб не перейменовувати команди, назву залишаємо старою
    /// 
    /// Відносно реального формату нутриційки
    /// РІЗНИЦЯ полягає в тому що не передається структура {YapNutritionField} а передається структура YapDigiNutritionField
    /// РІЗНИЦЯ полягає також в тому що нам зручно передавати {NumericValue +  DecimalType} замість {NumericValue, PercentageValue}
    /// РІЗНИЦЯ полягає також в тому як передаються задіяні поля:
    /// - для задіяного в типі поля передається флаг {YapNutritionFieldIsPresentTypes.IS_AVAILABLE} 
    /// - для не задіяного в типі поля а задіяного в нутриційці передається флаг {YapNutritionFieldIsPresentTypes.IS_PRESENT} 
    /// - для не задіяного в типі поля і не задіяного в нутриційці передається флаг {YapNutritionFieldIsPresentTypes.NOT_PRESENT} 
    /// В цій реалізації тригер на юнікод відключений.
    /// </summary>
    sealed class YapDigiSm51002EncodeNutritionTcpJob : YapDigiSM51002AbstractEncodeJob
    {
        /// <summary>
        /// The device goes only to the base constructor; this class declares no fields, so each
        /// call to ProcessJob works only on its arguments and on members it inherits.
        /// </summary>
        public YapDigiSm51002EncodeNutritionTcpJob(YapDigiAbstractDevice device) : base(device)
        {

        }

        /// <summary>
        /// Writes the record starting at buffer[i] and leaves i just past it, 352 bytes further on.
        /// The buffer needs room for all 352 bytes from i; otherwise an index write throws partway,
        /// with the record half written and i already moved, because i is updated in place.
        /// Positions the method steps over (reserved bytes, text padding, absent nutrients) keep
        /// whatever the buffer held before.
        /// </summary>
        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            // The as cast gives null for any file that is not a nutrition file, and the first
            // member access below then throws, so only nutrition files can be encoded here.
            YapDigiNutritionFile nutritionFile = supportedFile as YapDigiNutritionFile;

            // Start of the record. It is kept so that the length can be taken at the end as i
            // minus this value; every offset named in the comments below counts from here.
            int file_size_offset = i;



            /// вважаємо що сюди приходять призначенні для порізки дані і типи полів у нутриційці або коректно виставлені або в дефолтному стані
            // Id нутриційки
            byte[] valueBytes = EncodeHelper.IntToBCD(nutritionFile.NutritionNumber, 4); //2
            // Offsets 0 to 3 carry the record number as the four bytes returned by IntToBCD,
            // copied in the order the helper returns them.
            buffer[i++] = valueBytes[0];
            buffer[i++] = valueBytes[1];
            buffer[i++] = valueBytes[2];
            buffer[i++] = valueBytes[3];

            // Offset 4 is remembered because the length is known only after the body is written.
            // The first two of the four reserved bytes that follow receive it at the end; the
            // other two are never written.
            int file_size_position = i;

            //Reserved 4 Bytes
            i++;
            i++;
            i++;
            // After these four steps i sits at offset 8, where the serving-size text begins.
            i++;

            // ServingSize
            valueBytes = EncodeHelper.StringToBytes(nutritionFile.ServingSize, CharacterEncoding);

            // Only the first 40 encoded bytes are used. A longer text is cut at 40 bytes, counted
            // in bytes of CharacterEncoding rather than in characters.
            int valuesLength = valueBytes.Length;
            // The loop always runs 40 times, so the slot has the same width whatever the text
            // length; an empty text simply gives 40 stepped-over bytes.
            for (int j = 0; j < 40; j++)
            {
                if (j < valuesLength)
                {
                    // Bytes are copied one for one from the start of the encoded text, so the text
                    // always sits at the front of the slot.
                    buffer[i++] = valueBytes[j];
                }
                else
                {
                    // Padding is stepped over, not written. The slot reads as zero-padded only if
                    // the buffer already held zeros here, as a newly allocated byte array does.
                    i++;
                }
            }
            // A zero byte always follows the 40 bytes, even when the text fills all of them. This
            // makes the slot 41 bytes wide: text at offsets 8 to 47, the zero at 48.
            buffer[i++] = 0x00;

            // ServingContainer
            valueBytes = EncodeHelper.StringToBytes(nutritionFile.ServingContainer, CharacterEncoding);

            // Same 40-byte cut and skipped padding as the serving size, here with the text at
            // offsets 49 to 88.
            valuesLength = valueBytes.Length;
            for (int j = 0; j < 40; j++)
            {
                if (j < valuesLength)
                {
                    buffer[i++] = valueBytes[j];
                }
                else
                {
                    // As above, unused positions of the 40-byte slot are not cleared, so earlier
                    // buffer contents stay in them.
                    i++;
                }
            }
            // Zero byte at offset 89 closes the second text slot; the selection byte that follows
            // lands at offset 90.
            buffer[i++] = 0x00;

            // numericNutritionSelectionOf100
            buffer[i++] = (byte)(nutritionFile.SelectionOf100); //numericNutritionSelectionOf100

            // Reserved 1 Byte
            i++;

            // unitWeightPortion
            valueBytes = EncodeHelper.IntToBCD(nutritionFile.UnitWeightPortion, 4);
            // Offset 90 took SelectionOf100 cast to byte and offset 91 was stepped over. The unit
            // weight fills offsets 92 to 95 with the four IntToBCD bytes.
            buffer[i++] = valueBytes[0];
            buffer[i++] = valueBytes[1];
            buffer[i++] = valueBytes[2];
            buffer[i++] = valueBytes[3];

            // Reserved 1 Byte
            i++;

            // Reserved 1 Byte
            i++;

            // numericNutritionPortionPackage 
            valueBytes = EncodeHelper.IntToBCD(nutritionFile.NumberOfPortfions, 2);
            // Offsets 96 and 97 were stepped over. The portion count takes offsets 98 and 99 as
            // two IntToBCD bytes, which completes the 100-byte header.
            buffer[i++] = valueBytes[0];
            buffer[i++] = valueBytes[1];

            //начинаем перечислять NutritionFields

            // NutritionField1 == IS_AVAILABLE
            double numericValue;
            // These three locals are shared by every nutrient block below. Each block assigns them
            // before reading them, so no value carries over from one slot to the next.
            YapDigiNutritionField nutritionField;
            int decimalType;
            // Takes the first entry whose name is ENERGY and whose unit is KCAL; any later
            // duplicate is ignored, and an ENERGY entry in another unit does not match. The slot
            // spans offsets 100 to 103.
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.ENERGY && x.NumericValueUnitSymbol == YapNutritionUnitSymbolTypes.KCAL);
            // Only a kcal entry reaches the write below, so the unit byte on this path is fixed by
            // the lookup.
            if (nutritionField != null && nutritionField.NumericValueUnitSymbol == YapNutritionUnitSymbolTypes.KCAL)
            {

                // The count of decimal places comes from the text of the fraction rounded to three
                // places, minus two characters for the leading 0 and the separator. For 12.25 the
                // fraction text is 0.25, four characters, so two places. 3.125 gives 0.125 and
                // three places. A whole number such as 8 gives 0, one character, so -1. Rounding
                // to three places first keeps the count at three or less.
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                // The -1 from a whole number becomes 0 here, so 8 is sent as the integer 8 with a
                // places byte of 0.
                decimalType = decimalType > 0 ? decimalType : 0;

                // The rounding below works on this copy; the entry in Fields is not changed.
                numericValue = nutritionField.NumericValue;
                // Measures the full text of the value, separator included: 12.25 is five
                // characters and 1234.5 is six.
                var i0 = numericValue.ToString().Length;
                // At most five characters are kept. For each extra character one decimal place is
                // dropped, down to zero places, and the value is rounded to match.
                if (i0 > 5)
                {
                    // For 1234.5 there is one place and there are six characters, so places become
                    // 1 - (6 - 5) = 0.
                    decimalType = decimalType - (i0 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    // Halfway cases go to the even neighbour: 1234.5 becomes 1234 and 1235.5
                    // becomes 1236, each sent with 0 places. For 1.0001 the fraction rounds to 0
                    // at three places, so it starts with 0 places and is rounded here to 1.
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                // The value is scaled to an integer by 10 to the power of the places, rounded to
                // the nearest whole number, then cast. For example, 12.5 with 1 place gives
                // 125. The count of places travels in the next byte so the scale can rebuild the
                // decimal point.
                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                // Offsets 100 and 101 hold the scaled integer as two IntToBCD bytes, so 12.25 goes
                // out as 1225.
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                // The places byte at offset 102 is the only thing that tells 1225 with 2 places
                // (12.25) apart from 1225 with 0 places.
                buffer[i++] = (byte)decimalType;
                // Offset 103 carries the unit as its enum value cast to byte; on this path that is
                // always KCAL.
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;



            }
            else
            {
                // With no kcal entry the four bytes are stepped over, not cleared, so after the
                // two reserved bytes the kJ slot still starts at offset 106.
                i += 4;
            }

            // Reserved 1 Byte
            i++;

            // Reserved 1 Byte
            i++;

            // NutritionField2 == IS_AVAILABLE
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.ENERGY && x.NumericValueUnitSymbol == YapNutritionUnitSymbolTypes.KJ);
            // After the reserved bytes at offsets 104 and 105, this slot at offsets 106 to 109
            // takes the first ENERGY entry in KJ and uses the same four-byte layout as the kcal
            // slot.
            if (nutritionField != null && nutritionField.NumericValueUnitSymbol == YapNutritionUnitSymbolTypes.KJ)
            {
                // Places are counted as for kcal: a value of 523.5 has fraction text 0.5, so one
                // place.
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i1 = numericValue.ToString().Length;
                // 523.5 is five characters and is not trimmed; it goes out as 5235 with one place.
                // 1046.25 is seven characters, so its two places drop to 0 and it is rounded to
                // 1046.
                if (i1 > 5)
                {
                    decimalType = decimalType - (i1 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                // Scaling follows the same rule as kcal: the value times ten to the places,
                // rounded half to even, then cast to int.
                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                // Offset 109 is always the KJ unit here, because the lookup required it.
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;



            }
            else
            {
                // A missing kJ entry skips four bytes, so the percentage slot stays at offset 110.
                i += 4;
            }

            // NutritionField3 == IS_AVAILABLE
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.ENERGY);
            // Unlike the two slots above, this lookup takes the first ENERGY entry of any unit.
            // With both a kcal and a kJ entry present, the percentage comes from whichever is
            // listed first in Fields. Offsets 110 and 111.
            if (nutritionField != null)
            {
                // The percentage is cast to int, so any fraction is dropped toward zero: 12.9 goes
                // out as 12. No places byte goes with it.
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
            }
            else
            {
                // Without any ENERGY entry the two bytes are stepped over, so the first six-byte
                // nutrient slot still begins at offset 112.
                i += 2;
            }

            // NutritionField4 == IS_AVAILABLE
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.PROTEIN);
            // From here each of the 33 nutrients gets a six-byte slot: two value bytes, a places
            // byte, a unit byte and two percentage bytes. Slots follow the order of these blocks,
            // not the order of Fields. Protein takes offsets 112 to 117.
            if (nutritionField != null)
            {
                // A protein value of 0.75 has fraction text 0.75, giving two places; its text is
                // four characters, so it goes out as 75 with places 2.
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i2 = numericValue.ToString().Length;
                if (i2 > 5)
                {
                    decimalType = decimalType - (i2 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    // Trimming works as for energy. 1234.5 grams of protein would be sent as 1234
                    // with 0 places.
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                // Unlike the energy slots, the unit is copied from the entry as given, because the
                // lookup matched on the name only.
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;
                // Offsets 116 and 117 carry the percentage, with its fraction dropped as in the
                // energy percentage slot.
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];



            }
            else
            {
                // A missing nutrient skips all six bytes, so every later slot keeps its fixed
                // offset; the skipped bytes keep their earlier contents.
                i += 6;
            }

            // NutritionField5 == IS_AVAILABLE
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.FAT);
            // Fat fills offsets 118 to 123. 3.125 has three places and five characters, so it is
            // sent as 3125 with places 3.
            if (nutritionField != null)
            {
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i3 = numericValue.ToString().Length;
                if (i3 > 5)
                {
                    decimalType = decimalType - (i3 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];



            }
            else
            {
                // Six bytes stepped over when fat is absent; saturated fat still starts at offset
                // 124.
                i += 6;
            }

            // NutritionField6 == IS_AVAILABLE
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.SATFAT);
            // Saturated fat fills offsets 124 to 129. 123.25 has two places but six characters, so
            // it keeps one place, is rounded half to even to 123.2, and goes out as 1232.
            if (nutritionField != null)
            {
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i4 = numericValue.ToString().Length;
                if (i4 > 5)
                {
                    decimalType = decimalType - (i4 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];



            }
            else
            {
                i += 6;
            }

            // NutritionField7 == IS_AVAILABLE
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.CARBOHYDRATES);
            // Carbohydrates fill offsets 130 to 135. 45.5 has one place and four characters, so it
            // goes out as 455 with places 1.
            if (nutritionField != null)
            {
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i5 = numericValue.ToString().Length;
                if (i5 > 5)
                {
                    decimalType = decimalType - (i5 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];



            }
            else
            {
                i += 6;
            }

            // TRANS_FAT
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.TRANS_FAT);
            // Trans fat fills offsets 136 to 141. An entry with value 0 is still written: 0
            // places, value 0, plus its unit and percentage, which is not the same as an absent
            // entry.
            if (nutritionField != null)
            {
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i33 = numericValue.ToString().Length;
                if (i33 > 5)
                {
                    decimalType = decimalType - (i33 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
            }
            else
            {
                i += 6;
            }

            // CHOLESTEROL
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.CHOLESTEROL);
            // Cholesterol fills offsets 142 to 147. 250 has no fraction, so it goes out as 250
            // with places 0.
            if (nutritionField != null)
            {
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i34 = numericValue.ToString().Length;
                if (i34 > 5)
                {
                    decimalType = decimalType - (i34 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
            }
            else
            {
                i += 6;
            }

            // NutritionField29 == IS_NOT_PRESENT
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.SUGARS);
            // Sugars fill offsets 148 to 153. Only the first SUGARS entry in Fields is used; later
            // entries with the same name never reach the buffer.
            if (nutritionField != null)
            {
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i6 = numericValue.ToString().Length;
                if (i6 > 5)
                {
                    decimalType = decimalType - (i6 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];



            }
            else
            {
                i += 6;
            }

            // NutritionField30 == IS_NOT_PRESENT
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.ADDED_SUGAR);
            // Added sugar fills offsets 154 to 159. 2.5 goes out as 25 with places 1, the same
            // integer as a whole 25 sent with places 0.
            if (nutritionField != null)
            {
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i7 = numericValue.ToString().Length;
                if (i7 > 5)
                {
                    decimalType = decimalType - (i7 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];



            }
            else
            {
                i += 6;
            }

            // NutritionField31 == IS_NOT_PRESENT
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.DIET_FIBRE);
            // Dietary fibre fills offsets 160 to 165. 999.75 has two places and six characters, so
            // it keeps one place, rounds half to even to 999.8, and goes out as 9998.
            if (nutritionField != null)
            {
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i8 = numericValue.ToString().Length;
                if (i8 > 5)
                {
                    decimalType = decimalType - (i8 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];



            }
            else
            {
                i += 6;
            }

            // NutritionField32 == IS_NOT_PRESENT
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.POLYOLS);
            // Polyols fill offsets 166 to 171. 1000.25 is seven characters, so its two places drop
            // to zero and it goes out as 1000.
            if (nutritionField != null)
            {
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i9 = numericValue.ToString().Length;
                if (i9 > 5)
                {
                    decimalType = decimalType - (i9 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
            }
            else
            {
                i += 6;
            }

            // NutritionField35 == IS_NOT_PRESENT
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.SALT);
            // Salt fills offsets 172 to 177. 1.25 goes out as 125 with places 2, the same integer
            // that 12.5 gives with places 1.
            if (nutritionField != null)
            {
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i10 = numericValue.ToString().Length;
                if (i10 > 5)
                {
                    decimalType = decimalType - (i10 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];



            }
            else
            {
                i += 6;
            }

            // NutritionField27 == IS_NOT_PRESENT
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.SUGAR_ALCOHOLS);
            // Sugar alcohols fill offsets 178 to 183. 0.125 is five characters with three places,
            // so it goes out as 125 with places 3.
            if (nutritionField != null)
            {
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i11 = numericValue.ToString().Length;
                if (i11 > 5)
                {
                    decimalType = decimalType - (i11 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];



            }
            else
            {
                i += 6;
            }

            // NutritionField26 == IS_NOT_PRESENT
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.STARCH);
            // Starch fills offsets 184 to 189. 10.5 goes out as 105 with places 1.
            if (nutritionField != null)
            {
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i12 = numericValue.ToString().Length;
                if (i12 > 5)
                {
                    decimalType = decimalType - (i12 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];



            }
            else
            {
                i += 6;
            }

            // NutritionField25 == IS_NOT_PRESENT
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.ALLERGEN1);
            // ALLERGEN1 fills offsets 190 to 195 and is encoded exactly like the nutrients around
            // it: amount, places, unit and percentage.
            if (nutritionField != null)
            {
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i13 = numericValue.ToString().Length;
                if (i13 > 5)
                {
                    decimalType = decimalType - (i13 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];



            }
            else
            {
                i += 6;
            }

            // NutritionField33 == IS_NOT_PRESENT
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.ASCORBIC_ACID);
            // Ascorbic acid fills offsets 196 to 201. 99.75 is exactly five characters, so both
            // places are kept and it goes out as 9975.
            if (nutritionField != null)
            {
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i14 = numericValue.ToString().Length;
                if (i14 > 5)
                {
                    decimalType = decimalType - (i14 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];



            }
            else
            {
                i += 6;
            }

            // NutritionField24 == IS_NOT_PRESENT
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.CALCIUM);
            // Calcium fills offsets 202 to 207. A whole 40 gives fraction text 0, so it goes out
            // as 40 with places 0.
            if (nutritionField != null)
            {
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i15 = numericValue.ToString().Length;
                if (i15 > 5)
                {
                    decimalType = decimalType - (i15 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];



            }
            else
            {
                i += 6;
            }

            // NutritionField34 == IS_NOT_PRESENT
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.OMEGA_3);
            // Omega-3 fills offsets 208 to 213. 2.75 goes out as 275 with places 2.
            if (nutritionField != null)
            {
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i16 = numericValue.ToString().Length;
                if (i16 > 5)
                {
                    decimalType = decimalType - (i16 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];



            }
            else
            {
                i += 6;
            }

            // NutritionField23 == IS_NOT_PRESENT
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.CAFFEINE);
            // Caffeine fills offsets 214 to 219. A percentage of 15.99 goes out as 15, because the
            // int cast drops the fraction.
            if (nutritionField != null)
            {
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i17 = numericValue.ToString().Length;
                if (i17 > 5)
                {
                    decimalType = decimalType - (i17 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];



            }
            else
            {
                i += 6;
            }

            // NutritionField22 == IS_NOT_PRESENT
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.TORIDINE);
            // TORIDINE fills offsets 220 to 225, with the same six-byte layout as its neighbours.
            if (nutritionField != null)
            {
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i18 = numericValue.ToString().Length;
                if (i18 > 5)
                {
                    decimalType = decimalType - (i18 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];



            }
            else
            {
                i += 6;
            }

            // NutritionField12 == IS_NOT_PRESENT
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.LACTOSE);
            // Lactose fills offsets 226 to 231. 0.5 has one place and three characters, so it goes
            // out as 5 with places 1.
            if (nutritionField != null)
            {
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i19 = numericValue.ToString().Length;
                if (i19 > 5)
                {
                    decimalType = decimalType - (i19 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];



            }
            else
            {
                i += 6;
            }

            // NutritionField21 == IS_NOT_PRESENT
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.CHROMIUM);
            // Chromium fills offsets 232 to 237. 35.125 has three places and six characters, so it
            // keeps two places, rounds half to even to 35.12, and goes out as 3512.
            if (nutritionField != null)
            {
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i20 = numericValue.ToString().Length;
                if (i20 > 5)
                {
                    decimalType = decimalType - (i20 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];



            }
            else
            {
                i += 6;
            }

            // NutritionField8 == IS_NOT_PRESENT
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.CHOLINE);
            // Choline fills offsets 238 to 243; when absent, its six bytes are skipped like any
            // other slot.
            if (nutritionField != null)
            {
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i21 = numericValue.ToString().Length;
                if (i21 > 5)
                {
                    decimalType = decimalType - (i21 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];



            }
            else
            {
                i += 6;
            }

            // NutritionField11 == IS_NOT_PRESENT
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.VITAMIN_D);
            // Vitamin D fills offsets 244 to 249. 7.5 goes out as 75 with places 1.
            if (nutritionField != null)
            {
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i22 = numericValue.ToString().Length;
                if (i22 > 5)
                {
                    decimalType = decimalType - (i22 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];



            }
            else
            {
                i += 6;
            }

            // NutritionField10 == IS_NOT_PRESENT
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.THIAMINE);
            // Thiamine fills offsets 250 to 255. 1.5 goes out as 15 with places 1.
            if (nutritionField != null)
            {
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i23 = numericValue.ToString().Length;
                if (i23 > 5)
                {
                    decimalType = decimalType - (i23 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];



            }
            else
            {
                i += 6;
            }

            // NutritionField9 == IS_NOT_PRESENT
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.RIBOFLAVIN);
            // Riboflavin fills offsets 256 to 261; its unit byte is whatever unit the entry
            // carries, cast to byte.
            if (nutritionField != null)
            {
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i24 = numericValue.ToString().Length;
                if (i24 > 5)
                {
                    decimalType = decimalType - (i24 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];



            }
            else
            {
                i += 6;
            }

            // NutritionField13 == IS_NOT_PRESENT
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.NIACIN);
            // Niacin fills offsets 262 to 267. 5.0004 has a fraction that rounds to 0 at three
            // places, so it goes out as 5 with places 0.
            if (nutritionField != null)
            {
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i25 = numericValue.ToString().Length;
                if (i25 > 5)
                {
                    decimalType = decimalType - (i25 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];



            }
            else
            {
                i += 6;
            }

            // NutritionField14 == IS_NOT_PRESENT
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.PANTOTHENIC_ACID);
            // Pantothenic acid fills offsets 268 to 273.
            if (nutritionField != null)
            {
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i26 = numericValue.ToString().Length;
                if (i26 > 5)
                {
                    decimalType = decimalType - (i26 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];



            }
            else
            {
                i += 6;
            }

            // NutritionField15 == IS_NOT_PRESENT
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.VITAMIN_B6);
            // Vitamin B6 fills offsets 274 to 279. 0.25 goes out as 25 with places 2.
            if (nutritionField != null)
            {
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i27 = numericValue.ToString().Length;
                if (i27 > 5)
                {
                    decimalType = decimalType - (i27 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];



            }
            else
            {
                i += 6;
            }

            // NutritionField20 == IS_NOT_PRESENT
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.VITAMIN_B12);
            // Vitamin B12 fills offsets 280 to 285.
            if (nutritionField != null)
            {
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i28 = numericValue.ToString().Length;
                if (i28 > 5)
                {
                    decimalType = decimalType - (i28 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];



            }
            else
            {
                i += 6;
            }

            // NutritionField16 == IS_NOT_PRESENT
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.FOLIC_ACID);
            // Folic acid fills offsets 286 to 291.
            if (nutritionField != null)
            {
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i29 = numericValue.ToString().Length;
                if (i29 > 5)
                {
                    decimalType = decimalType - (i29 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];



            }
            else
            {
                i += 6;
            }

            // NutritionField19 == IS_NOT_PRESENT
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.BIOTIN);
            // Biotin fills offsets 292 to 297.
            if (nutritionField != null)
            {
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i30 = numericValue.ToString().Length;
                if (i30 > 5)
                {
                    decimalType = decimalType - (i30 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];



            }
            else
            {
                i += 6;
            }

            // NutritionField18 == IS_NOT_PRESENT
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.VITAMIN_K);
            // Vitamin K fills offsets 298 to 303.
            if (nutritionField != null)
            {
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i31 = numericValue.ToString().Length;
                if (i31 > 5)
                {
                    decimalType = decimalType - (i31 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];



            }
            else
            {
                i += 6;
            }

            // NutritionField17 == IS_NOT_PRESENT
            nutritionField = nutritionFile.Fields.FirstOrDefault(x => x.FieldName == YapNutritionFieldNames.VITAMIN_E);
            // Vitamin E is the last nutrient slot, at offsets 304 to 309.
            if (nutritionField != null)
            {
                decimalType = ((double)Math.Round(nutritionField.NumericValue % 1, 3)).ToString().Length - 2;
                decimalType = decimalType > 0 ? decimalType : 0;

                numericValue = nutritionField.NumericValue;
                var i32 = numericValue.ToString().Length;
                if (i32 > 5)
                {
                    decimalType = decimalType - (i32 - 5);
                    decimalType = decimalType > 0 ? decimalType : 0;
                    numericValue = (double)Math.Round(numericValue, decimalType, MidpointRounding.ToEven);
                }

                valueBytes = EncodeHelper.IntToBCD((int)Math.Round(numericValue * Math.Pow(10, decimalType)), 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];
                buffer[i++] = (byte)decimalType;
                buffer[i++] = (byte)nutritionField.NumericValueUnitSymbol;
                valueBytes = EncodeHelper.IntToBCD((int)nutritionField.PercentageValue, 2);
                buffer[i++] = valueBytes[0];
                buffer[i++] = valueBytes[1];



            }
            else
            {
                i += 6;
            }

            // Reserved 42 bytes
            var toSkip = 42;

            // The 42 reserved bytes, offsets 310 to 351, are stepped over and left as they were.
            // The record then ends exactly 352 bytes after its start.
            i += toSkip;




            // файловый размер
            valueBytes = EncodeHelper.IntToHexBigEndian(i - file_size_offset, 2); // hex
            // i minus the start is 352 for every record, because each branch above advances i by
            // the same width whether or not its entry exists. IntToHexBigEndian turns that length
            // into two bytes, which go to offsets 4 and 5.
            buffer[file_size_position++] = valueBytes[0];
            // Only the two length bytes are written back; offsets 6 and 7 of the reserved header
            // bytes stay untouched, and i is not moved by this step.
            buffer[file_size_position] = valueBytes[1];
        }
    }
}
