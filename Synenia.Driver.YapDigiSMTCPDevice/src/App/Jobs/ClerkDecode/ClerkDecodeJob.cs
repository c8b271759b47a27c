/*
 * Parses one clerk record from a byte buffer into a YapDigiClerkFile, reading fixed-width fields
 * in order with one running offset that starts at zero. Numbers go through the base-class BCD or
 * little-endian hex helpers, single bytes are cast straight to enums, and the two text fields are
 * fixed-size byte blocks with trailing NUL characters trimmed. Any exception, such as reading past
 * the end of a short buffer, marks the file corrupted and records the offset reached. The partly
 * filled file is still returned in that case.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;
namespace App.Jobs.ClerkDecode
{

	internal sealed class ClerkDecodeJob : YapDigiSMTCPAbstractDecodeJob
	{
		public ClerkDecodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override YapDigiAbstractFile ProcessJob(byte[] receivedMessage)
		{
			YapDigiClerkFile yapDigiClerkFile = new YapDigiClerkFile();
			int offset = 0;
			try
			{
				yapDigiClerkFile.ClerkNumber = base.BCDToInt(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				// Record length, read high byte first; ClerkEncodeJob writes 112 here
				// (4+2+16+1+1+4+4+1+1+4+4+2+4+64), counting from the clerk number through the
				// alphanumeric password, but every field below is read at a fixed position
				// whatever this value is.
				int recordLength = (int)receivedMessage[offset++] << 8 | (int)receivedMessage[offset++];
				string text = string.Empty;
				byte[] fieldBytes = new byte[16];
				for (int i = 0; i < 16; i++)
				{
					fieldBytes[i] = receivedMessage[offset++];
				}
				text = base.BytesToString(fieldBytes);
				// new char[1] holds a single '\0', so only trailing NUL padding is removed;
				// trailing spaces stay in the name.
				yapDigiClerkFile.ClerkName = text.TrimEnd(new char[1]);
				yapDigiClerkFile.CodeType = (Synenia.Driver.YapDigiFiles.Enums.YapCodeTypes)((ushort)receivedMessage[offset++]);
				yapDigiClerkFile.ClerkFileNumber = (int)receivedMessage[offset++];
				yapDigiClerkFile.ClerkScaleNumber = base.BCDToInt(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				yapDigiClerkFile.ClerkPassword = base.BCDToInt(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				yapDigiClerkFile.ClerkStatus = (Synenia.Driver.YapDigiFiles.Enums.YapClerkStatusTypes)((ushort)receivedMessage[offset++]);
				yapDigiClerkFile.ClerkAccessLevel = (Synenia.Driver.YapDigiFiles.Enums.YapClerkAccessLevelTypes)((ushort)receivedMessage[offset++]);
				yapDigiClerkFile.ClerkLowerPLURange = base.BCDToInt(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				yapDigiClerkFile.ClerkUpperPLURange = base.BCDToInt(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				// The only two-byte BCD field in the record; the other BCD numbers take four bytes
				// each.
				yapDigiClerkFile.ClerkLastLoginTime = base.BCDToInt(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				// The one numeric field read as little-endian hex rather than BCD.
				yapDigiClerkFile.ClerkProfile = base.HexLittleEndianToInt(new byte[]
				{
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++],
					receivedMessage[offset++]
				});
				text = string.Empty;
				fieldBytes = new byte[64];
				for (int i = 0; i < 64; i++)
				{
					fieldBytes[i] = receivedMessage[offset++];
				}
				text = base.BytesToString(fieldBytes);
				// Same trimming as the name: a 64-byte block with its trailing '\0' characters
				// dropped.
				yapDigiClerkFile.ClerkAlphanumericPassword = text.TrimEnd(new char[1]);
			}
			catch (Exception ex)
			{
				yapDigiClerkFile.IsCorrupted = true;
				// offset is already one past the index that threw, because offset++ runs before
				// the array access; a 3-byte buffer fails while reading index 3 and reports 4.
				yapDigiClerkFile.CorruptedInfo = "i: " + offset.ToString() + " - " + ex.ToString();
			}
			return yapDigiClerkFile;
		}
	}
}
