/*
 * Writes one department record into the caller's buffer starting at the ref offset, then advances
 * the offset past the record so that later calls can pack more records after it. The record holds
 * a four-byte BCD department code, a two-byte length slot, one skipped byte, a 16-byte name field
 * and a code-type byte. The length slot is filled in last.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace DepartmentEncoding
{
    internal sealed class DepartmentEncodeJob : Synenia.Driver.YapDigiSMTCPDevice.Jobs.YapDigiSMTCPAbstractEncodeJob
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public DepartmentEncodeJob(YapDigiAbstractDevice device)
            : base(device)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void ProcessJob(YapDigiAbstractFile file, ref Byte[] buffer, ref Int32 offset)
        {
            YapDigiDepartmentFile department = file as YapDigiDepartmentFile;
            Int32 start = offset;
            Byte[] bytes = IntToBCD(department.DepartmentCode, 4);

            buffer[offset++] = bytes[0];
            buffer[offset++] = bytes[1];
            buffer[offset++] = bytes[2];
            buffer[offset++] = bytes[3];

            // Reserve two bytes for the record length; they are back-filled once the record's
            // final size is known.
            Int32 lengthPosition = offset;            
            offset++;

            offset++;
            
            String name = department.DepartmentName.Text;
            bytes = StringToBytes(name);
            Int32 nameLength = bytes.Length;

            // The name field is fixed at 16 bytes, so longer names are cut and positions after a
            // shorter name are skipped without being written.
            for (Int32 i = 0; i < 16; i++)
            {
                if (i < nameLength) buffer[offset++] = bytes[i];
                else offset++;
            }

            buffer[offset++] = (Byte)department.CodeType;
            
            // The length counts from start through the code-type byte: 4 + 2 + 1 + 16 + 1 = 24.
            bytes = IntToHexBigEndian(offset - start, 2);

            buffer[lengthPosition++] = bytes[0];
            buffer[lengthPosition] = bytes[1];
        }
    }
}
