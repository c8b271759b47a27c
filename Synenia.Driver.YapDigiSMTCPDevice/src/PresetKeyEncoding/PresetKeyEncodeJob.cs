/*
 * Encodes a YapDigiPresetKeyFile into the job buffer at the caller's offset, in the same field
 * order the preset key decoder reads. It advances offset past the 45 bytes written so that records
 * can be appended one after another. The length field is reserved first and filled in last, once
 * the record size is known.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace PresetKeyEncoding
{
	internal sealed class PresetKeyEncodeJob : YapDigiSMTCPAbstractEncodeJob
	{
		public PresetKeyEncodeJob(YapDigiAbstractDevice device) : base(device) { }

		public override void ProcessJob(YapDigiAbstractFile file, ref byte[] job, ref int offset)
		{
			// The caller must pass a YapDigiPresetKeyFile, or the as-cast yields null and the
			// first property read throws. job must also have room for 45 bytes from offset.
			YapDigiPresetKeyFile LocalFile = file as YapDigiPresetKeyFile;

			int temp_offset = offset;
			byte[] t;

			t = IntToBCD(LocalFile.PresetNumber, 4);
			job[offset++] = t[0];
			job[offset++] = t[1];
			job[offset++] = t[2];
			job[offset++] = t[3];

			int length_offset = offset;
			offset += 2;

			if (LocalFile.PresetStatus == YapPresetStatusTypes.HexDigital)
			{
				t = IntToHexBigEndian(LocalFile.PresetKeySwitch, 4);
			}
			else
			{
				t = IntToBCD(LocalFile.PresetKeySwitch, 4);
			}
			job[offset++] = t[0];
			job[offset++] = t[1];
			job[offset++] = t[2];
			job[offset++] = t[3];

			job[offset++] = (byte)GetPresetStatusType(LocalFile.PresetStatus);
			job[offset++] = (byte)LocalFile.PresetCSize;

			String str = LocalFile.PresetName;
			t = StringToBytes(str);

			int t_length = t.Length;
			// The name is fixed at 32 bytes. Longer encodings are cut off. For shorter ones, the
			// remaining positions are skipped and keep whatever job already holds; a new array
			// holds zeros, which the decoder trims as NUL.
			for (int i = 0; i < 32; ++i)
			{
                if (i < t_length)
                {
                    job[offset++] = t[i];
                }
                else
                {
                    offset++;
                }
			}

			job[offset++] = (byte)LocalFile.PresetRefererToFile;

			// The length counts the whole record, including the preset number and this length
			// field: 4+2+4+1+1+32+1 = 45, written as 0x00, 0x2D.
			t = IntToHexBigEndian((offset - temp_offset), 2);
			job[length_offset++] = t[0];
			job[length_offset] = t[1];
		}
	}
}
