using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace PresetKeyDecoding
{
	/// <summary>
	/// Decodes one preset-key record. A record is 45 bytes: 4-byte BCD number, 2-byte length,
	/// 4-byte key switch, status, C size, 32-byte name and a referer byte.
	/// </summary>
	internal sealed class PresetKeyDecodeJob : YapDigiSMTCPAbstractDecodeJob
	{
		public PresetKeyDecodeJob(YapDigiAbstractDevice device) : base(device) { }

		public override YapDigiAbstractFile ProcessJob(byte[] job)
		{
			YapDigiPresetKeyFile LocalFile = new YapDigiPresetKeyFile();

			// Declared outside the try so the catch can report how far parsing got when the buffer
			// is too short.
			int offset = 0;
			try
			{
				int length;
				byte[] t = new byte[4];

				t[0] = job[offset++];
				t[1] = job[offset++];
				t[2] = job[offset++];
				t[3] = job[offset++];
				LocalFile.PresetNumber = BCDToInt(t);

				// Big-endian length. It is read only so the offset advances past it.
				length = ((int)job[offset++] << 8) + job[offset++];

				// The key switch bytes come before the status byte, but their encoding depends on
				// that status. They are buffered here and converted only after the status is
				// known.
				t = new byte[4];
				t[0] = job[offset++];
				t[1] = job[offset++];
				t[2] = job[offset++];
				t[3] = job[offset++];
				LocalFile.PresetStatus = this.GetPresetStatusType((YapDigiSMTCPPresetStatusTypes)job[offset++]);
				if (LocalFile.PresetStatus == YapPresetStatusTypes.HexDigital)
				{
					LocalFile.PresetKeySwitch = HexBigEndianToInt(t);
				}
				else
				{
					LocalFile.PresetKeySwitch = BCDToInt(t);
				}
				

				LocalFile.PresetCSize = job[offset++];

				string str = String.Empty;
				t = new byte[32];
				for (int i = 0; i < 32; ++i) { t[i] = job[offset++]; }
				str = this.BytesToString(t);
				// Unused name bytes are NUL padding, so trailing NULs are removed.
				LocalFile.PresetName = str.TrimEnd('\0');

				LocalFile.PresetRefererToFile = job[offset++];
			}
			catch (Exception ex)
			{
				// Any failure, including running past the end of the buffer, yields a flagged file
				// rather than an exception.
				LocalFile.IsCorrupted = true;
				LocalFile.CorruptedInfo = "i: " + offset.ToString() + " - " + ex.ToString();
			}

			return LocalFile;
		}
	}
}
