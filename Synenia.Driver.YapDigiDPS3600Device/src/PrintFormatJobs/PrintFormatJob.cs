/*
 * Decodes a raw print-format byte array from the device into a YapDigiPrintFormatFile. ProcessJob
 * reads five 4-byte header values and scales the sizes by the device's dot counts. It then skips
 * padding and walks FieldLayout, reading fixed 52-byte field blocks in order. Height and GAP must
 * come from the header first, because every field decode uses them. An exception stops decoding,
 * and the partly filled file is returned marked as corrupted.
 */
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDevice;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiDPS3600Device.Enums;
using YapDigiDPS3600LabelTypes = Synenia.Driver.YapDigiDPSDevice.Enums.YapDigiDPSLabelTypes;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.Enums;
using PrintFormatField = Synenia.Driver.YapDigiFiles.CustomDataTypes.YapDigiPrintFormatField.YapDigiPrintFormatField;

namespace PrintFormatJobs {
    internal sealed class PrintFormatJob : Dps3600Jobs.Dps3600DecodeJob {
        /// <summary>
        /// Each field block, and each skip unit in FieldLayout, is this many bytes.
        /// </summary>
        private const int BlockSize = 52;
        /// <summary>
        /// Bytes skipped after the 20-byte header, so field blocks start at offset 128.
        /// </summary>
        private const int HeaderPadding = 108;

        // Non-negative entries are field names read from one block each; a negative entry skips that many blocks.
        private static readonly int[] FieldLayout = {
            7, 19, 20, 94, -1,
            36, -5,
            12, 0, 1, 2, 1, 2, 1, 2, 13, -3,
            3, 34, 4, -2,
            8, 5, 9, 14, 152, 6, 10, -1,
            11, -4,
            258, 259, 260, 261, 262, 72, 73, 74, 75, 76, 77, 78, 79, 80, 81, -6,
            24, 25, 26, 27, 28, 29, 30, 31, 32, 33, -1,
            37, 38, 39, 40, 82, 83, 84, 85, 86, 87, 88, 89, 90, 91, -5,
            48, -7,
            116, 114, 114, 115, 115, -16,
            117, 112, 113, -48,
            263, 264, 265, 266, 267, 268, 269, 270, 271, 272, 273, -11,
            41, 42, 43, 44, 45
        };

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PrintFormatJob(YapDigiAbstractDevice device) : base(device) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override YapDigiAbstractFile ProcessJob(byte[] data) {
            YapDigiPrintFormatFile file = new YapDigiPrintFormatFile();
            int offset = 0;
            try {
                // The raw value is shifted by 30 before the enum cast, so a raw 2 becomes label
                // type 32 before ConvertLabelType maps it.
                file.LabelType = ConvertLabelType((YapDigiDPS3600LabelTypes)(HexBigEndianToInt(ReadHeaderValue(data, ref offset)) + 30));
                YapAbstractDevice device = Device;
                // Integer division truncates, so with 8 horizontal dots a raw 803 gives width 100.
                file.PrintFormatWidth = HexBigEndianToInt(ReadHeaderValue(data, ref offset)) / device.DotsHorizontal;
                file.PrintFormatHeight = HexBigEndianToInt(ReadHeaderValue(data, ref offset)) / device.DotsVertical;
                file.GAP = HexBigEndianToInt(ReadHeaderValue(data, ref offset)) / device.DotsVertical;
                file.PrePrint = HexBigEndianToInt(ReadHeaderValue(data, ref offset)) / device.DotsVertical;
                offset += HeaderPadding;
                // Names listed more than once, such as 1, 2, 114 and 115, are read from separate
                // blocks and can add separate fields.
                foreach (int entry in FieldLayout) {
                    if (entry < 0) {
                        // A -5 entry moves the offset 260 bytes forward without reading those
                        // bytes.
                        offset += -entry * BlockSize;
                        continue;
                    }
                    byte[] buffer = new byte[BlockSize];
                    System.Array.Copy(data, offset, buffer, 0, BlockSize);
                    offset += BlockSize;
                    PrintFormatField field = new PrintFormatField((YapFieldNames)entry);
                    BytesToPrintFormatField(buffer, ref field, file.PrintFormatHeight, file.GAP);
                    // A field whose Status is 0 is left out, even though its block was still
                    // consumed.
                    if (field.Status != 0) {
                        file.Fields.Add(field);
                    }
                }
            } catch (System.Exception ex) {
                YapDigiAbstractFile abstractFile = file;
                abstractFile.IsCorrupted = true;
                // The offset shows how far decoding got, and fields added before the failure stay
                // in the file.
                abstractFile.CorruptedInfo = "i: " + offset.ToString() + " - " + ex.ToString();
            }
            return file;
        }

        /// <summary>
        /// Copies the next four bytes and advances offset by four; reading past the end of data
        /// throws, and ProcessJob catches it.
        /// </summary>
        private static byte[] ReadHeaderValue(byte[] data, ref int offset) {
            byte[] buffer = new byte[4];
            for (int i = 0; i < buffer.Length; i++) {
                buffer[i] = data[offset++];
            }
            return buffer;
        }
    }
}
