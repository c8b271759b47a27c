/*
 * Decodes a fixed-layout byte buffer into a YapDigiNutritionFile by reading each value at a
 * position set only by the order of reads, with one running index shared by every step. ProcessJob
 * works front to back through a header (the nutrition number, two 41-byte text fields, a selection
 * byte, the unit weight and the number of portions), then two Energy entries and 33 more nutrient
 * entries. Each nutrient entry combines a value from EncodeHelper.BCDToInt, a power-of-ten
 * exponent byte, a unit byte and, for most entries, a two-byte percentage. Because every read and
 * skip moves the index forward, each offset depends on all the steps before it. Any exception
 * during decoding is caught and recorded on the returned file instead of being thrown to the
 * caller.
 */
using System;
using System.Linq;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiSM51002Device.Jobs
{
    #region SM51002 Job Task Class
    /// <summary>
    /// Supplies only the nutrition decoding step for the SM51002 device; device handling and
    /// CharacterEncoding come from YapDigiSM51002AbstractDecodeJob, and CharacterEncoding decides
    /// how the two text fields become strings.
    /// </summary>
    internal sealed class YapDigiSm51002DecodeNutritionTcpJob : YapDigiSM51002AbstractDecodeJob
    {
        #region Constructor group

        /// <summary>
        /// Adds no state of its own: the device goes straight to the base job, and ProcessJob never
        /// reads it directly.
        /// </summary>
        public YapDigiSm51002DecodeNutritionTcpJob(YapDigiAbstractDevice device) : base(device)
        {
        }

        #endregion

        /// <summary>
        /// Builds a new file on every call and returns it whether or not decoding succeeded, so
        /// callers must check IsCorrupted rather than wait for an exception. A full decode uses
        /// exactly 310 bytes from offset 0. Later bytes are ignored, and a shorter buffer stops
        /// decoding at the first read past its end. Offsets come from read order alone, so the
        /// buffer's first byte must be the start of the block.
        /// </summary>
        public override YapDigiAbstractFile ProcessJob(byte[] bytes)
        {
            // create an empty file
            YapDigiNutritionFile nutritionFile = new YapDigiNutritionFile();

            // start decoding the block
            int index = 0;
            // The whole decode sits in one try, so a short or malformed buffer gives a partly
            // filled file instead of an exception; any values set before the failure stay on the
            // returned file.
            try
            {
                // Bytes 0-3 go to BCDToInt as one four-byte group. The post-increments inside the
                // array initializer run left to right, so the group keeps buffer order and index
                // ends at 4.
                nutritionFile.NutritionNumber = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] });
                // Bytes 4, 5 and 6-7 are passed over without being read; removing or resizing any
                // of these three skips would shift every later offset by that many bytes, and
                // index must be 8 when the first text field starts.
                index += 1;
                index += 1;
                index += 2;

                // Serving Size
                string stmp = string.Empty;
                // Bytes 8-48 form a fixed 41-byte text field; the copy always takes all 41 bytes,
                // so index ends at 49 however long the text inside is.
                byte[] atmp = new byte[41];
                // Reading byte by byte means a buffer that ends inside this field throws here,
                // after index has already moved one past the last byte that existed.
                for (int i = 0; i < 41; i++) atmp[i] = bytes[index++];
                // The string depends on the inherited CharacterEncoding, so the same bytes can
                // give different text if that setting differs.
                stmp = EncodeHelper.BytesToString(atmp, CharacterEncoding);
                // TrimEnd drops only trailing '\0' characters: padding after the text goes away,
                // while spaces and anything inside the text stay; a field that decodes to nothing
                // but '\0' becomes an empty string.
                nutritionFile.ServingSize = stmp.TrimEnd('\0');

                // Serving Container
                stmp = string.Empty;
                atmp = new byte[41];
                // Second 41-byte text field, bytes 49-89, read the same way into a fresh array;
                // index ends at 90.
                for (int i = 0; i < 41; i++) atmp[i] = bytes[index++];
                stmp = EncodeHelper.BytesToString(atmp, CharacterEncoding);
                nutritionFile.ServingContainer = stmp.TrimEnd('\0');

                // Byte 90 is cast straight to the enum. C# enum casts do not check the value, so a
                // byte with no matching member is kept as a plain number and does not fail.
                nutritionFile.SelectionOf100 = (YapNutritionSelectionOf100Types) (int) bytes[index++];

                // Byte 91 is skipped, so the next group starts at 92.
                index += 1;

                // Bytes 92-95 form UnitWeightPortion, another four-byte group read in buffer
                // order.
                nutritionFile.UnitWeightPortion = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++], bytes[index++], bytes[index++] });

                // Bytes 96 and 97 are skipped, leaving index at 98.
                index += 1;
                index += 1;

                // Only two bytes, 98-99, form NumberOfPortfions, half the width of the other two
                // header numbers; index is then 100, where the nutrient entries begin.
                nutritionFile.NumberOfPortfions = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });


                // Get nutrition fields

                // 100g -> Energy [J]
                YapDigiNutritionField nutritionField = new YapDigiNutritionField();
                // Every nutrient entry follows one pattern: two bytes through BCDToInt, an
                // exponent byte, a unit byte, then usually a two-byte percentage. This first entry
                // uses bytes 100-103.
                nutritionField.FieldName = YapNutritionFieldNames.Energy;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                // The exponent is taken as the raw byte, not through BCDToInt: a value of 1234
                // with exponent 2 gives 12.34, exponent 0 leaves it unchanged because Math.Pow(10,
                // 0) is 1, and since the exponent is only ever a divisor a larger byte only makes
                // the value smaller.
                byte exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                // Byte 103 becomes the unit through the same unchecked enum cast as the selection
                // byte, so an unknown code passes through as a number.
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                // Entries are appended in read order, and that order is the only thing that tells
                // the two Energy entries apart later.
                nutritionFile.Fields.Add(nutritionField);
                // This entry has no percentage of its own; bytes 104-105 are skipped instead, so
                // the next entry starts at 106.
                index += 1;
                index += 1;

                // Serving Weight/Volume [J]
                nutritionField = new YapDigiNutritionField();
                // This second entry uses the same FieldName as the first, so in Fields the earlier
                // one holds bytes 100-103 and this one bytes 106-109.
                nutritionField.FieldName = YapNutritionFieldNames.Energy;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                // This entry reads no percentage here; its percentage comes from the next two
                // bytes and is shared with the first Energy entry.
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                nutritionFile.Fields.Add(nutritionField);

                // Serving Weight/Volume [% DV]
                int value = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                // Bytes 110-111 hold one percentage that goes to every Energy entry in Fields. The
                // loop has to come after both Energy entries are added; placed earlier it would
                // miss the second one.
                foreach (var field in nutritionFile.Fields.Where(x => x.FieldName == YapNutritionFieldNames.Energy))
                {
                    field.PercentageValue = value;
                }

                // Serving Weight/Volume [%] per 100g
                nutritionField = new YapDigiNutritionField();
                // From here each of the 33 remaining entries takes exactly six bytes, so entry n
                // (counting TotalFat as 0) starts at 112 + 6n; TotalFat reads bytes 112-117.
                nutritionField.FieldName = YapNutritionFieldNames.TotalFat;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                // Unlike the Energy entries, the percentage comes from this entry's own two bytes,
                // 116-117, read after the unit byte.
                nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                nutritionFile.Fields.Add(nutritionField);

                // Calories From Fat [%Total] per 100g
                nutritionField = new YapDigiNutritionField();
                // FatCalories uses bytes 118-123, the same six-byte pattern.
                nutritionField.FieldName = YapNutritionFieldNames.FatCalories;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                nutritionFile.Fields.Add(nutritionField);

                // Cholesterol [%Total] per 100g
                nutritionField = new YapDigiNutritionField();
                // Cholesterol uses bytes 124-129.
                nutritionField.FieldName = YapNutritionFieldNames.Cholesterol;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                nutritionFile.Fields.Add(nutritionField);

                // Sodium [%Total] per 100g
                nutritionField = new YapDigiNutritionField();
                // Sodium uses bytes 130-135.
                nutritionField.FieldName = YapNutritionFieldNames.Sodium;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                nutritionFile.Fields.Add(nutritionField);

                // TotalCarbohydrate [%Total] per 100g
                nutritionField = new YapDigiNutritionField();
                // TotalCarbohydrate uses bytes 136-141.
                nutritionField.FieldName = YapNutritionFieldNames.TotalCarbohydrate;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                nutritionFile.Fields.Add(nutritionField);

                // Dietary Fiber [%Total] per 100g
                nutritionField = new YapDigiNutritionField();
                // DietaryFiber uses bytes 142-147.
                nutritionField.FieldName = YapNutritionFieldNames.DietaryFiber;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                nutritionFile.Fields.Add(nutritionField);

                // Protein [%Total] per 100g
                nutritionField = new YapDigiNutritionField();
                // Protein uses bytes 148-153.
                nutritionField.FieldName = YapNutritionFieldNames.Protein;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                nutritionFile.Fields.Add(nutritionField);

                // Saturated [%Total] per 100g
                nutritionField = new YapDigiNutritionField();
                // SaturatedTotalFat uses bytes 154-159 and is a different FieldName from
                // SaturatedFat at bytes 196-201, so both appear as separate entries.
                nutritionField.FieldName = YapNutritionFieldNames.SaturatedTotalFat;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                nutritionFile.Fields.Add(nutritionField);

                // Poly Unsaturated
                nutritionField = new YapDigiNutritionField();
                // PolyUnsaturatedFat uses bytes 160-165, followed directly by MonoUnsaturatedFat
                // at 166-171.
                nutritionField.FieldName = YapNutritionFieldNames.PolyUnsaturatedFat;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                nutritionFile.Fields.Add(nutritionField);

                // Mono Unsaturated
                nutritionField = new YapDigiNutritionField();
                nutritionField.FieldName = YapNutritionFieldNames.MonoUnsaturatedFat;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                nutritionFile.Fields.Add(nutritionField);

                // Starch [%Total] per 100g
                nutritionField = new YapDigiNutritionField();
                // Starch uses bytes 172-177.
                nutritionField.FieldName = YapNutritionFieldNames.Starch;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                nutritionFile.Fields.Add(nutritionField);

                // Tartaric Acid [%Total] per 100g
                nutritionField = new YapDigiNutritionField();
                nutritionField.FieldName = YapNutritionFieldNames.TartaricAcid;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                nutritionFile.Fields.Add(nutritionField);

                // Lactose [%Total] per 100g
                nutritionField = new YapDigiNutritionField();
                // Lactose uses bytes 184-189.
                nutritionField.FieldName = YapNutritionFieldNames.Lactose;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                nutritionFile.Fields.Add(nutritionField);

                // Insoluble Dietary Fiber [%Total] per 100g
                nutritionField = new YapDigiNutritionField();
                nutritionField.FieldName = YapNutritionFieldNames.InsolubleDietaryFiber;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                nutritionFile.Fields.Add(nutritionField);

                // Saturated Fat [%Total] per 100g
                nutritionField = new YapDigiNutritionField();
                // SaturatedFat uses bytes 196-201, apart from the SaturatedTotalFat entry at
                // 154-159.
                nutritionField.FieldName = YapNutritionFieldNames.SaturatedFat;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                nutritionFile.Fields.Add(nutritionField);

                // Succinic Acid [%Total] per 100g
                nutritionField = new YapDigiNutritionField();
                nutritionField.FieldName = YapNutritionFieldNames.SuccinicAcid;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                nutritionFile.Fields.Add(nutritionField);

                // Malic Acid [%Total] per 100g
                nutritionField = new YapDigiNutritionField();
                nutritionField.FieldName = YapNutritionFieldNames.MalicAcid;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                nutritionFile.Fields.Add(nutritionField);

                // Soluble Dietary Fiber [%Total] per 100g
                nutritionField = new YapDigiNutritionField();
                // SolubleDietaryFiber uses bytes 214-219.
                nutritionField.FieldName = YapNutritionFieldNames.SolubleDietaryFiber;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                nutritionFile.Fields.Add(nutritionField);

                // Oxalic Acid [%Total] per 100g
                nutritionField = new YapDigiNutritionField();
                nutritionField.FieldName = YapNutritionFieldNames.OxalicAcid;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                nutritionFile.Fields.Add(nutritionField);

                // Citric Acid [%Total] per 100g
                nutritionField = new YapDigiNutritionField();
                nutritionField.FieldName = YapNutritionFieldNames.CitricAcid;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                nutritionFile.Fields.Add(nutritionField);

                // Sugars [%Total] per 100g
                nutritionField = new YapDigiNutritionField();
                // Sugars uses bytes 232-237.
                nutritionField.FieldName = YapNutritionFieldNames.Sugars;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                nutritionFile.Fields.Add(nutritionField);

                // Equilibrium pH [%Total] per 100g
                nutritionField = new YapDigiNutritionField();
                // EquilibriumPH uses bytes 238-243 and goes through the same exponent and
                // percentage reads as every other entry, so it also gets a PercentageValue.
                nutritionField.FieldName = YapNutritionFieldNames.EquilibriumPH;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                nutritionFile.Fields.Add(nutritionField);

                // Water
                nutritionField = new YapDigiNutritionField();
                // Water uses bytes 244-249.
                nutritionField.FieldName = YapNutritionFieldNames.Water;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                nutritionFile.Fields.Add(nutritionField);

                // Ash
                nutritionField = new YapDigiNutritionField();
                nutritionField.FieldName = YapNutritionFieldNames.Ash;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                nutritionFile.Fields.Add(nutritionField);

                // Total Solids
                nutritionField = new YapDigiNutritionField();
                // TotalSolids uses bytes 256-261.
                nutritionField.FieldName = YapNutritionFieldNames.TotalSolids;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                nutritionFile.Fields.Add(nutritionField);

                // Available carbohydrates
                nutritionField = new YapDigiNutritionField();
                // AvailableCarbohydrates uses bytes 262-267.
                nutritionField.FieldName = YapNutritionFieldNames.AvailableCarbohydrates;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                nutritionFile.Fields.Add(nutritionField);

                // Polyols
                nutritionField = new YapDigiNutritionField();
                // Polyols uses bytes 268-273.
                nutritionField.FieldName = YapNutritionFieldNames.Polyols;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                nutritionFile.Fields.Add(nutritionField);

                // Fructose
                nutritionField = new YapDigiNutritionField();
                // Fructose uses bytes 274-279.
                nutritionField.FieldName = YapNutritionFieldNames.Fructose;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                nutritionFile.Fields.Add(nutritionField);

                // Olic acid
                nutritionField = new YapDigiNutritionField();
                // The FieldName set here is OleicAcid, at bytes 280-285.
                nutritionField.FieldName = YapNutritionFieldNames.OleicAcid;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                nutritionFile.Fields.Add(nutritionField);

                // Linoleic acid
                nutritionField = new YapDigiNutritionField();
                nutritionField.FieldName = YapNutritionFieldNames.LinoleicAcid;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                nutritionFile.Fields.Add(nutritionField);

                // Lauryl sulfate sodium
                nutritionField = new YapDigiNutritionField();
                // LaurylSulfateSodium uses bytes 292-297.
                nutritionField.FieldName = YapNutritionFieldNames.LaurylSulfateSodium;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                nutritionFile.Fields.Add(nutritionField);

                // Lactic acid
                nutritionField = new YapDigiNutritionField();
                // LacticAcid uses bytes 298-303.
                nutritionField.FieldName = YapNutritionFieldNames.LacticAcid;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                nutritionFile.Fields.Add(nutritionField);

                // Gluten quantity
                nutritionField = new YapDigiNutritionField();
                // GlutenQuantity is the last entry, bytes 304-309. After it index is 310, the
                // shortest buffer that decodes in full, and this call has added 35 entries to
                // Fields: two Energy entries and 33 others.
                nutritionField.FieldName = YapNutritionFieldNames.GlutenQuantity;
                nutritionField.NumericValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                exponent = bytes[index++];
                nutritionField.NumericValue = nutritionField.NumericValue / Math.Pow(10, exponent);
                nutritionField.NumericValueUnitSymbol = (YapNutritionUnitSymbolTypes)(int)bytes[index++];
                nutritionField.PercentageValue = EncodeHelper.BCDToInt(new byte[] { bytes[index++], bytes[index++] });
                nutritionFile.Fields.Add(nutritionField);

            }
            catch (Exception ex)
            {
                // The partly decoded file is still returned. IsCorrupted marks that its contents
                // stop at the failure point, and entries added before the exception stay in
                // Fields.
                nutritionFile.IsCorrupted = true;
                // index is recorded as it stood when the exception left the try. Each read
                // post-increments before the array access fails, so the value is one past the byte
                // that could not be read: with a 100-byte buffer the read of byte 100 throws and
                // the message shows i: 101. If BCDToInt or BytesToString throws instead, its whole
                // group has already been read, so index points past that group.
                nutritionFile.CorruptedInfo = "i: " + index  + " - " + ex.ToString();
            }

            // Reached on both paths with the same object, so the caller must read IsCorrupted to
            // tell a full decode from a failed one.
            return nutritionFile;
        }
    }
    #endregion
}
