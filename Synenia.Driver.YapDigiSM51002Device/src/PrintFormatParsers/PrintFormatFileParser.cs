/*
 * Parses one raw print-format record into a YapDigiFlexiNutritionPrintFormatFile. ProcessJob first
 * reads an 8-byte header: a 4-byte format number, then a 2-byte value, then 2 skipped bytes. It
 * then calls ProcessRetVal 74 times in a fixed order, _10_1 to _34_2, which gives offsets 8 to 599
 * and needs 600 bytes in all. Each call shares the running offset i by ref, so the order of the
 * calls is the order of the bytes. Any exception stops parsing, marks the result as corrupted and
 * still returns it.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using PluJobBases;
using Synenia.Driver.YapDigiSMTCPDevice;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using YapDigiPrintFormatField = Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField;
using System.Runtime.CompilerServices;

namespace PrintFormatParsers
{
    /// <summary>
    /// Sealed parser for one record layout. The BCD conversions and BytesToPrintFormatField come
    /// from AbstractFileParser.
    /// </summary>
    internal sealed class PrintFormatFileParser : AbstractFileParser
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrintFormatFileParser(YapDigiAbstractDevice device) : base(device)
        {
        }

        /// <summary>
        /// Never throws to the caller: every failure, even a null or short array, is caught and
        /// reported through IsCorrupted. The result can therefore hold part of the fields when it
        /// comes back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override YapDigiAbstractFile ProcessJob(byte[] inByData)
        {
            // Created before the try so the catch block can flag it and the method can return it.
            // Fields already added before a failure stay in its Fields list.
            YapDigiFlexiNutritionPrintFormatFile retVal = new YapDigiFlexiNutritionPrintFormatFile();
            // Byte offset into inByData, shared by ref with ProcessRetVal. The catch reports it,
            // so it must live outside the try.
            int i = 0;
            try
            {
                //Format Number:
                byte[] x1 = new byte[4];
                // Each inByData[i++] bumps i before the bounds check, so a short array leaves i
                // one past the missing index.
                x1[0] = inByData[i++];
                x1[1] = inByData[i++];
                x1[2] = inByData[i++];
                x1[3] = inByData[i++];
                // Bytes 0–3 go as one 4-byte group to BCDToInt.
                retVal.PrintFormatNumber = BCDToInt(x1);
                //Block number:
                int blockNr = (inByData[i++] << 8) + inByData[i++];
                //Number of blocks:
                i++;
                // Bytes 6 and 7 are stepped over without indexing, so a 7-byte input raises
                // nothing here. It only fails in the first ProcessRetVal.
                i++;
                // Each call eats the next 8 bytes. Field _10_1 covers offsets 8–15, _10_2 covers
                // 16–23, and so on. Reordering, adding or removing a line shifts every later
                // field.
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._10_1);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._10_2);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._10_3);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._11_1);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._11_2);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._11_3);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._12_1);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._12_2);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._12_3);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._13_1);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._13_2);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._13_3);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._14_1);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._14_2);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._14_3);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._15_1);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._15_2);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._15_3);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._16_1);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._16_2);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._16_3);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._17_1);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._17_2);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._17_3);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._18_1);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._18_2);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._18_3);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._19_1);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._19_2);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._19_3);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._20_1);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._20_2);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._20_3);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._21_1);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._21_2);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._21_3);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._22_1);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._22_2);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._22_3);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._23_1);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._23_2);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._23_3);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._24_1);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._24_2);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._24_3);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._25_1);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._25_2);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._25_3);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._26_1);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._26_2);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._26_3);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._27_1);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._27_2);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._27_3);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._28_1);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._28_2);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._28_3);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._29_1);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._29_2);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._29_3);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._30_1);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._30_2);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._30_3);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._31_1);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._31_2);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._31_3);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._32_1);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._32_2);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._32_3);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._33_1);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._33_2);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._33_3);
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._34_1);
                // Last record, the 74th, at offsets 592–599, since 8 + 73 × 8 = 592. Bytes after
                // offset 599 are ignored.
                ProcessRetVal(ref inByData, ref i, ref retVal, YapDigiPrintFormatField.Enums.YapFieldNames._34_2);
            }
            catch (Exception ex)
            {
                // CorruptedInfo holds the offset at the moment of failure plus the full exception
                // text. With a null input the offset is 0.
                retVal.IsCorrupted = true;
                retVal.CorruptedInfo = "i: " + i + " - " + ex.ToString();
            }
            return retVal;
        }

        /// <summary>
        /// Copies the 8 bytes at pointer into a new field tagged with FieldType. It advances
        /// pointer by 8, and the caller sees this through the ref. The field is added to theRetVal
        /// only if its Status is not NoPrint, so Fields can hold fewer than 74 entries, though they
        /// stay in read order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ProcessRetVal(ref byte[] inData, ref int pointer, ref YapDigiFlexiNutritionPrintFormatFile theRetVal, YapDigiPrintFormatField.Enums.YapFieldNames FieldType)
        {
            byte[] x = new byte[8];
            // Array.Copy throws when fewer than 8 bytes remain. This happens before pointer moves,
            // so the caller's i then points at the start of the incomplete field.
            Array.Copy(inData, pointer, x, 0, 8);
            pointer += 8;
            YapDigiPrintFormatField.YapDigiPrintFormatField fieldData = new YapDigiPrintFormatField.YapDigiPrintFormatField(FieldType);
            // If this call throws, pointer has already moved past the field. The reported offset
            // is then the end of the field, not its start.
            BytesToPrintFormatField(x, ref fieldData, YapDigiSMTCPPrintFormatFieldTypes.GuessFieldType);
            // The status is checked only after BytesToPrintFormatField has filled fieldData.
            // Fields with NoPrint are dropped rather than stored.
            if (fieldData.Status != YapDigiPrintFormatField.Enums.YapStatusTypes.NoPrint)
            {
                theRetVal.Fields.Add(fieldData);
            }
        }
    }
}
