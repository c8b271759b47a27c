/*
 * Encodes a main group record into the caller's buffer starting at i and leaves i just past it.
 * The record is a 4-byte BCD code, a 2-byte length filled in last, a 1-byte department slot, a
 * 16-byte name, code type, tax reference, a 2-byte traceability link and a 4-byte department slot.
 * Positions that are not written are skipped and keep whatever the buffer held.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
    internal sealed class YapDigiSMTCPEncodeMainGroupTcpJob : YapDigiSMTCPAbstractEncodeJob
    {
        public YapDigiSMTCPEncodeMainGroupTcpJob(YapDigiAbstractDevice device) : base(device) { }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
        {
            // Any file that is not a YapDigiMainGroupFile makes this cast yield null, so the first
            // property access throws.
            var mgFile = supportedFile as YapDigiMainGroupFile;

            int index = i;

            byte[] temp = EncodeHelper.IntToBCD(mgFile.MainGroupCode, 4);
            buffer[i++] = temp[0];
            buffer[i++] = temp[1];
            buffer[i++] = temp[2];
            buffer[i++] = temp[3];

            int beginOfLengthData = i;
            ++i; // length high
            ++i; // length low

            // A department below 100 goes in the 1-byte slot. Larger codes go in the 4-byte slot
            // near the end, and whichever slot is unused is skipped without being written.
            if (mgFile.LinkedDepartmentCode < 100)
            {
                temp = EncodeHelper.IntToBCD(mgFile.LinkedDepartmentCode, 1);
                buffer[i++] = temp[0];
            }
            else
            {
                ++i;
            }

            temp = EncodeHelper.StringToBytes(mgFile.MainGroupName.Text, CharacterEncoding);
            int l = temp.Length;
            // The name always gets exactly 16 positions: longer encodings are cut at 16 bytes, and
            // shorter ones leave the remaining positions unwritten.
            for (int c = 0; c < 16; ++c)
            {
                if (c < l)
                {
                    buffer[i++] = temp[c];
                }
                else
                {
                    ++i;
                }
            }

            buffer[i++] = (byte)mgFile.CodeType;

            temp = EncodeHelper.IntToBCD(mgFile.TaxRateRef, 1);
            buffer[i++] = temp[0];

            temp = EncodeHelper.IntToBCD(mgFile.TraceabilityLink, 2);
            buffer[i++] = temp[0];
            buffer[i++] = temp[1];

            // This test is the complement of the earlier one, so exactly one department slot is
            // written: 42 goes in the 1-byte slot and 150 in this 4-byte slot.
            if (mgFile.LinkedDepartmentCode > 99)
            {
                temp = EncodeHelper.IntToBCD(mgFile.LinkedDepartmentCode, 4);
                buffer[i++] = temp[0];
                buffer[i++] = temp[1];
                buffer[i++] = temp[2];
                buffer[i++] = temp[3];
            }
            else
            {
                i += 4;
            }

            // The length spans the whole record, including the code and length bytes: 4 + 2 + 1 +
            // 16 + 1 + 1 + 2 + 4 = 31.
            temp = EncodeHelper.IntToHexBigEndian(i - index, 2);
            buffer[beginOfLengthData++] = temp[0];
            buffer[beginOfLengthData] = temp[1];
        }
    }
}
