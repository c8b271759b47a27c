/*
 * Turns one raw nutrition record from the device into a YapDigiNutritionFile. It walks the byte
 * array with a single forward cursor and reads fixed-width fields in a fixed order: a record
 * number, header bytes, two 41-byte text slots, several portion values, two energy entries with
 * one shared daily percentage, then 33 nutrient blocks of six bytes each. Numeric fields go
 * through the inherited BCDToInt and text through the inherited BytesToString, and each value is
 * divided by a power of ten taken from its decimal-point byte. A complete record spans exactly 310
 * bytes, and any bytes after that are never read. An exception raised while parsing is caught, and
 * the partly filled result is returned flagged as corrupted, together with the cursor position.
 */
using System;
using System.Linq;
using Synenia.Driver.YapDigiDevice;
using YapDigiFiles = Synenia.Driver.YapDigiFiles;

namespace NutritionFileReaders
{
    /// <summary>
    /// Decode job for nutrition records. Its only behaviour is the ProcessJob override. BCDToInt
    /// and BytesToString are called unqualified and are not declared here, so they come from
    /// DecodeJobBase.
    /// </summary>
    internal sealed class NutritionJobProcessor : DecodeJobs.DecodeJobBase
    {
        /// <summary>
        /// Hands the device straight to the base constructor. This class declares no fields, so
        /// ProcessJob works only with locals and the returned object.
        /// </summary>
        public NutritionJobProcessor(YapDigiAbstractDevice device) : base(device) { }

        /// <summary>
        /// Reads receivedData strictly front to back through cursor i, so the order of the reads
        /// below is the record layout itself: moving, adding or removing one read shifts every
        /// later field. A full parse needs at least 310 bytes. Exceptions raised inside the try
        /// block never reach the caller; they end in the catch, and Result is still returned.
        /// </summary>
        public override YapDigiFiles.YapDigiAbstractFile ProcessJob(Byte[] receivedData)
        {
            // Created before the try block so that the catch handler can still flag and return
            // whatever was filled in before a failure.
            YapDigiFiles.YapDigiNutritionFile Result = new YapDigiFiles.YapDigiNutritionFile();
            // Cursor into receivedData, declared outside the try so the catch can report how far
            // parsing got. Each receivedData[i++] reads the byte at i and then advances i by one.
            int i = 0;
            try
            {
                // Scratch integer. It first holds the two-byte header value read below, and is
                // later reused for the shared energy percentage.
                int a;
                //識別番号 8byte
                byte[] fieldBytes = new byte[4];
                // Bytes 0 to 3 hold the record number. Each field is copied into a fresh
                // fieldBytes array of exactly its width, because BCDToInt is handed the whole
                // array, so the array length is the field width.
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fieldBytes[2] = receivedData[i++];
                fieldBytes[3] = receivedData[i++];
                // Stores whatever BCDToInt returns for the four record-number bytes. The cursor
                // now stands at 4.
                Result.NutritionNumber = BCDToInt(fieldBytes);
                //ファイルサイズを求める為のシフト演算子 2byte
                a = (receivedData[i++] << 8) + receivedData[i++];
                // Skips bytes 6 and 7. The statement just before this combined bytes 4 and 5
                // big-endian: C# evaluates the left operand first, so byte 4 is the high byte. For
                // 0x01 then 0x2C the result is 256 + 44 = 300.
                i += 2;
                // str is shared by both text fields and is reassigned from BytesToString before
                // each use.
                string str = string.Empty;
                //食品分量 モジ数 バイト型で格納されています最後にＮＵＬＬ 41byte

                fieldBytes = new byte[41];
                // Bytes 8 to 48 are the serving-size text. The slot is always 41 bytes, however
                // long the text is, so the cursor ends at 49 either way.
                for (int k = 0; k < 41; k++) fieldBytes[k] = receivedData[i++];

                // BytesToString receives all 41 bytes of the slot, including whatever follows the
                // text.
                str = BytesToString(fieldBytes);
                // TrimEnd strips only trailing '\0' characters from the decoded text. Characters
                // that follow an embedded '\0' are kept.
                Result.ServingSize = str.TrimEnd('\0');
                str = string.Empty;
                //食品容器 モジ数 バイト型で格納されています最後にＮＵＬＬ 41byte
                fieldBytes = new byte[41];
                // Bytes 49 to 89 are the serving-container text, with the same fixed 41-byte slot
                // and trailing-NUL trimming as the serving size.
                for (int k = 0; k < 41; k++) fieldBytes[k] = receivedData[i++];
                str = BytesToString(fieldBytes);
                Result.ServingContainer = str.TrimEnd('\0');
                // Byte 90 is cast straight to the enum. C# does not check enum casts, so a byte
                // with no matching member still becomes an enum value holding that number.
                Result.SelectionOf100 = (YapDigiFiles.Enums.YapNutritionSelectionOf100Types)receivedData[i++];
                // Byte 91 is skipped without being read.
                i++;
                //単位重量あたりの量 4byte
                fieldBytes = new byte[4];
                // Bytes 92 to 95 hold the unit-weight portion, decoded the same way as the record
                // number.
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fieldBytes[2] = receivedData[i++];
                fieldBytes[3] = receivedData[i++];
                Result.UnitWeightPortion = BCDToInt(fieldBytes);
                // Skips bytes 96 and 97.
                i += 2;
                //分量数 2byte
                fieldBytes = new byte[2];
                // Bytes 98 and 99 hold the number of portions, again through BCDToInt.
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                Result.NumberOfPortfions = BCDToInt(fieldBytes);
                // fld is reused as the variable for every entry below, but each entry gets its own
                // new object before it is filled. The entries added to Result.Fields are therefore
                // distinct objects and are not overwritten later.
                YapDigiFiles.CustomDataTypes.YapDigiNutritionField fld;
                //エネルギー
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // The first energy entry occupies bytes 100 to 103. Its four bytes split into two
                // value bytes, one decimal-point byte and one unit byte. Unlike the later
                // nutrients it carries no percentage bytes of its own.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Energy;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                // Value bytes are 100 and 101. The point byte at 102 and the unit byte at 103 are
                // read right after.
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                byte point = receivedData[i++];
                //解消
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                // By now the value has been divided by 10 raised to the point byte. A BCDToInt
                // result of 125 with point 2 becomes 125 / 100 = 1.25, and point 0 divides by 1
                // and leaves it unchanged. Even the largest byte, 255, gives a finite power of
                // ten. The unit byte is cast without a check, like the selection byte.
                Result.Fields.Add(fld);
                // Skips bytes 104 and 105, which lie between the two energy entries.
                i += 2;

                // The second energy entry, bytes 106 to 109, gets the same Energy field name.
                // Result.Fields therefore ends up holding two Energy entries that differ only in
                // the value, point and unit read for each.
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Energy;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                // point is read again for this entry and is not carried over from the first energy
                // entry.
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                // No skip follows this entry. The next two bytes are the energy percentage, and
                // the cursor is at 110.
                Result.Fields.Add(fld);

                //1日当たりの％
                fieldBytes = new byte[2];
                // Bytes 110 and 111 hold a single daily percentage that both energy entries share.
                // It is read into a, not into a field.
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                // This replaces the header value a held earlier. The loop after it writes the
                // value to every Energy entry in Result.Fields, which includes both entries just
                // added. It must run after both Add calls, or the second entry would miss it.
                a = BCDToInt(fieldBytes);
                //すべてのエネルギーに１日あたりのパーセントを設定する
                foreach (var x in Result.Fields.Where(f => f.FieldName == YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Energy))
                {
                    //１日あたりのパーセント
                    x.PercentageValue = a;
                }
                //タンパク質
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // From byte 112 onward every nutrient is a six-byte block: value (2), point (1),
                // unit (1), daily percentage (2). Protein is the first of 33 such blocks and spans
                // bytes 112 to 117. Block n starts at 112 + 6n, so the last one ends at byte 309.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Protein;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                // For Protein the value bytes are 112 and 113, the point is 114, the unit is 115,
                // and the percentage is 116 and 117.
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                // Same scaling as energy: point 3 turns a value of 2500 into 2500 / 1000 = 2.5.
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                ////1日当たりの％
                fieldBytes = new byte[2];
                // Unlike energy, each nutrient reads its own percentage and stores it only on its
                // own entry.
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                // PercentageValue is stored straight from BCDToInt, with no decimal-point
                // division, unlike NumericValue.
                fld.PercentageValue = BCDToInt(fieldBytes);
                // Added only after all six bytes are read. If a read throws partway through a
                // block, that entry never reaches the list, while earlier entries stay.
                Result.Fields.Add(fld);
                //脂質
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // Fat block, bytes 118 to 123. The read order within each block must stay value,
                // point, unit, percentage, because nothing in the data labels which byte is which.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Fat;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                // point is overwritten for every block. A point of 1 divides by 10, so 45 becomes
                // 4.5.
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                ////1日当たりの％
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fld.PercentageValue = BCDToInt(fieldBytes);
                Result.Fields.Add(fld);
                //炭水化物
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // Carbohydrate block, bytes 124 to 129. The field name comes from the block's
                // position alone, so swapping two blocks here would attach each value to the wrong
                // name.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Carbohydrate;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                ////1日当たりの％
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fld.PercentageValue = BCDToInt(fieldBytes);
                Result.Fields.Add(fld);
                //食物繊維
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // Bytes 130 to 135, the fourth six-byte block after the energy section.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Fiver;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                ////1日当たりの％
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fld.PercentageValue = BCDToInt(fieldBytes);
                Result.Fields.Add(fld);
                //ナトリウム
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // Sodium block, bytes 136 to 141. The unit byte is cast to the unit enum
                // unchecked, so an unknown code passes through as a bare number.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Sodium;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                ////1日当たりの％
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fld.PercentageValue = BCDToInt(fieldBytes);
                Result.Fields.Add(fld);
                //ビタミンA
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // Bytes 142 to 147. VitaminA is the first of the vitamin blocks that follow one
                // after another.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.VitaminA;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                ////1日当たりの％
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fld.PercentageValue = BCDToInt(fieldBytes);
                Result.Fields.Add(fld);
                //ビタミンD
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // Bytes 148 to 153. With a 150-byte array, the read of the point byte at index 150
                // throws, and VitaminA is left as the last complete entry.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.VitaminD;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                ////1日当たりの％
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fld.PercentageValue = BCDToInt(fieldBytes);
                Result.Fields.Add(fld);
                //ビタミンE
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // Bytes 154 to 159. This block's percentage sits at 158 and 159.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.VitaminE;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                ////1日当たりの％
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fld.PercentageValue = BCDToInt(fieldBytes);
                Result.Fields.Add(fld);
                //ビタミンC
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // Bytes 160 to 165. Of the 160 bytes consumed by this point, 100 come before the
                // first energy entry.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.VitaminC;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                ////1日当たりの％
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fld.PercentageValue = BCDToInt(fieldBytes);
                Result.Fields.Add(fld);
                //ビタミンK
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // Bytes 166 to 171, the tenth nutrient block.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.VitaminK;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                ////1日当たりの％
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fld.PercentageValue = BCDToInt(fieldBytes);
                Result.Fields.Add(fld);
                //ビタミンB1
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // Bytes 172 to 177, value at 172 and 173.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.VitaminB1;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                ////1日当たりの％
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fld.PercentageValue = BCDToInt(fieldBytes);
                Result.Fields.Add(fld);
                //ビタミンB2
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // Bytes 178 to 183, percentage at 182 and 183.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.VitaminB2;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                ////1日当たりの％
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fld.PercentageValue = BCDToInt(fieldBytes);
                Result.Fields.Add(fld);
                //ビタミンB6
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // Bytes 184 to 189, point byte at 186.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.VitaminB6;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                ////1日当たりの％
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fld.PercentageValue = BCDToInt(fieldBytes);
                Result.Fields.Add(fld);
                //ビタミンB12
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // Bytes 190 to 195, unit byte at 193.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.VitaminB12;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                ////1日当たりの％
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fld.PercentageValue = BCDToInt(fieldBytes);
                Result.Fields.Add(fld);
                //ナイアシン
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // Niacin block, bytes 196 to 201. With a 200-byte array, the read at index 200,
                // this block's first percentage byte, throws. Niacin's value and unit are already
                // set on fld, but it is never added.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Niacin;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                ////1日当たりの％
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fld.PercentageValue = BCDToInt(fieldBytes);
                Result.Fields.Add(fld);
                //パンテトン酸
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // Bytes 202 to 207, value at 202 and 203.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Pantothenic;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                ////1日当たりの％
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fld.PercentageValue = BCDToInt(fieldBytes);
                Result.Fields.Add(fld);
                //ビオチン
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // Bytes 208 to 213.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Biotin;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                ////1日当たりの％
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fld.PercentageValue = BCDToInt(fieldBytes);
                Result.Fields.Add(fld);
                //葉酸
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // Bytes 214 to 219, percentage at 218 and 219.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.FolicAcid;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                ////1日当たりの％
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fld.PercentageValue = BCDToInt(fieldBytes);
                Result.Fields.Add(fld);
                //ヨウ素
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // Bytes 220 to 225.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Iodine;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                ////1日当たりの％
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fld.PercentageValue = BCDToInt(fieldBytes);
                Result.Fields.Add(fld);
                //トランス脂肪酸
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // Bytes 226 to 231, point byte at 228.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.TransFattyAcid;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                ////1日当たりの％
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fld.PercentageValue = BCDToInt(fieldBytes);
                Result.Fields.Add(fld);
                //マンガン
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // Bytes 232 to 237.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Manganese;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                ////1日当たりの％
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fld.PercentageValue = BCDToInt(fieldBytes);
                Result.Fields.Add(fld);
                //飽和脂肪酸
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // Bytes 238 to 243, the first of three consecutive fatty-acid blocks.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.SaturatedFattyAcid;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                ////1日当たりの％
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fld.PercentageValue = BCDToInt(fieldBytes);
                Result.Fields.Add(fld);
                //一価不飽和脂肪酸
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // Bytes 244 to 249.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.MonounsaturatedFattyAcid;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                ////1日当たりの％
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fld.PercentageValue = BCDToInt(fieldBytes);
                Result.Fields.Add(fld);
                //多価不飽和脂肪酸
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // Bytes 250 to 255. This block ends exactly at byte 255.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.PolyunsaturatedFattyAcid;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                ////1日当たりの％
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fld.PercentageValue = BCDToInt(fieldBytes);
                Result.Fields.Add(fld);
                //コレステロール
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // Bytes 256 to 261, value at 256 and 257.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Cholesterol;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                ////1日当たりの％
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fld.PercentageValue = BCDToInt(fieldBytes);
                Result.Fields.Add(fld);
                //カリウム
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // Bytes 262 to 267, unit byte at 265.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Potasium;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                ////1日当たりの％
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fld.PercentageValue = BCDToInt(fieldBytes);
                Result.Fields.Add(fld);
                //カルシウム
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // Bytes 268 to 273.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Calcium;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                ////1日当たりの％
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fld.PercentageValue = BCDToInt(fieldBytes);
                Result.Fields.Add(fld);
                //マグネシウム
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // Bytes 274 to 279, percentage at 278 and 279.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Magnesium;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];

                ////1日当たりの％
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fld.PercentageValue = BCDToInt(fieldBytes);
                Result.Fields.Add(fld);
                //リン
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // Bytes 280 to 285.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Phosphorus;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                ////1日当たりの％
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fld.PercentageValue = BCDToInt(fieldBytes);
                Result.Fields.Add(fld);
                //鉄
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // Bytes 286 to 291, point byte at 288.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Iron;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                ////1日当たりの％
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fld.PercentageValue = BCDToInt(fieldBytes);
                Result.Fields.Add(fld);
                //銅
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // Bytes 292 to 297.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Cuprum;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                ////1日当たりの％
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fld.PercentageValue = BCDToInt(fieldBytes);
                Result.Fields.Add(fld);
                //亜鉛
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // Bytes 298 to 303.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Zinc;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                ////1日当たりの％
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fld.PercentageValue = BCDToInt(fieldBytes);
                Result.Fields.Add(fld);
                //セレン
                fld = new YapDigiFiles.CustomDataTypes.YapDigiNutritionField();
                // Last block, bytes 304 to 309. After it i is 310 and nothing more is read, so a
                // longer array is accepted and its extra bytes go unused.
                fld.FieldName = YapDigiFiles.CustomDataTypes.Enums.YapNutritionFieldNames.Selenium;
                //単位重量あたり実数値 4byte(小数点有)
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                //数値
                fld.NumericValue = BCDToInt(fieldBytes);
                //小数点の位置
                point = receivedData[i++];
                fld.NumericValue /= Math.Pow(10, point);
                //単位
                fld.NumericValueUnitSymbol = (YapDigiFiles.CustomDataTypes.Enums.YapNutritionUnitSymbolTypes)receivedData[i++];
                ////1日当たりの％
                fieldBytes = new byte[2];
                fieldBytes[0] = receivedData[i++];
                fieldBytes[1] = receivedData[i++];
                fld.PercentageValue = BCDToInt(fieldBytes);
                // A record that gets this far has appended 35 entries in read order: two Energy
                // entries followed by the 33 nutrients.
                Result.Fields.Add(fld);
            }
            catch (Exception ex)
            {
                // Any exception from the reads, BCDToInt or BytesToString ends up here. An array
                // shorter than 310 bytes throws IndexOutOfRangeException at its first out-of-range
                // read. Entries added before the failure stay in Result, so callers must check
                // IsCorrupted before using it.
                Result.IsCorrupted = true;
                // C# evaluates the i++ in an index before the bounds check throws, so after a
                // short-array failure the reported i is one past the failing index: a 200-byte
                // array reports "i: 201". After a helper failure, i is the cursor after that
                // field's bytes.
                Result.CorruptedInfo = "i: " + i + " - " + ex.ToString();
            }
            // Returned on both paths. A successful parse never sets IsCorrupted, so on that path
            // it keeps whatever value the YapDigiNutritionFile constructor gave it.
            return Result;

        }
    }
}
