/*
 * Decodes one preset key record from a byte array into a YapDigiPresetKeyFile. It reads
 * fixed-width fields in order from offset 0: a BCD preset number, the length, the key switch, the
 * status byte, a size byte, a 32-byte name and a referer byte. A read past the end of the data, or
 * any other exception, does not throw to the caller; it returns a partly filled file flagged as
 * corrupted.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace PresetKeyDecoding
{
	internal sealed class PresetKeyDecodeJob : YapDigiSMTCPAbstractDecodeJob
	{
		public PresetKeyDecodeJob(YapDigiAbstractDevice device) : base(device) { }

		public override YapDigiAbstractFile ProcessJob(byte[] data)
		{
			YapDigiPresetKeyFile presetKeyFile = new YapDigiPresetKeyFile();

			int offset = 0;
			try
			{
				int length;
				// The key switch bytes are buffered because the status byte after them decides how
				// they are read: hex big-endian for HexDigital, BCD otherwise.
				byte[] fieldBytes = new byte[4];

				fieldBytes[0] = data[offset++];
				fieldBytes[1] = data[offset++];
				fieldBytes[2] = data[offset++];
				fieldBytes[3] = data[offset++];
				presetKeyFile.PresetNumber = BCDToInt(fieldBytes);

				// The record length is two bytes, high byte first, so 0x00, 0x2D gives 45.
				length = ((int)data[offset++] << 8) + data[offset++];

				fieldBytes = new byte[4];
				fieldBytes[0] = data[offset++];
				fieldBytes[1] = data[offset++];
				fieldBytes[2] = data[offset++];
				fieldBytes[3] = data[offset++];
				presetKeyFile.PresetStatus = this.GetPresetStatusType((YapDigiSMTCPPresetStatusTypes)data[offset++]);
				if (presetKeyFile.PresetStatus == YapPresetStatusTypes.HexDigital)
				{
					presetKeyFile.PresetKeySwitch = HexBigEndianToInt(fieldBytes);
				}
				else
				{
					presetKeyFile.PresetKeySwitch = BCDToInt(fieldBytes);
				}
				

				presetKeyFile.PresetCSize = data[offset++];

				string str = String.Empty;
				fieldBytes = new byte[32];
				for (int i = 0; i < 32; ++i) { fieldBytes[i] = data[offset++]; }
				str = this.BytesToString(fieldBytes);
				// The name always occupies 32 bytes, so the trailing NUL padding is stripped here.
				presetKeyFile.PresetName = str.TrimEnd('\0');

				presetKeyFile.PresetRefererToFile = data[offset++];
			}
			catch (Exception ex)
			{
				// The offset reached is stored with the exception text so a truncated or malformed
				// record can be located.
				presetKeyFile.IsCorrupted = true;
				presetKeyFile.CorruptedInfo = "i: " + offset.ToString() + " - " + ex.ToString();
			}

			return presetKeyFile;
		}
	}
}
