using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;
namespace App.Jobs.ClerkDecode
{

	/// <summary>
	/// Reads one clerk record laid out as fixed-width fields; every offset depends on the exact
	/// order of the reads below.
	/// </summary>
	internal sealed class ClerkDecodeJob : YapDigiSMTCPAbstractDecodeJob
	{
		public ClerkDecodeJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override YapDigiAbstractFile ProcessJob(byte[] receivedMessage)
		{
			YapDigiClerkFile yapDigiClerkFile = new YapDigiClerkFile();
			int num = 0;
			try
			{
				yapDigiClerkFile.ClerkNumber = base.BCDToInt(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				// Big-endian record length written by the encoder; read only to advance past it,
				// the layout is not checked against it.
				int num2 = (int)receivedMessage[num++] << 8 | (int)receivedMessage[num++];
				string text = string.Empty;
				byte[] array = new byte[16];
				for (int i = 0; i < 16; i++)
				{
					array[i] = receivedMessage[num++];
				}
				text = base.BytesToString(array);
				// Trims trailing NUL padding, since the encoder leaves unused name bytes untouched
				// in a zeroed buffer.
				yapDigiClerkFile.ClerkName = text.TrimEnd(new char[1]);
				yapDigiClerkFile.CodeType = (Synenia.Driver.YapDigiFiles.Enums.YapCodeTypes)((ushort)receivedMessage[num++]);
				yapDigiClerkFile.ClerkFileNumber = (int)receivedMessage[num++];
				yapDigiClerkFile.ClerkScaleNumber = base.BCDToInt(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				yapDigiClerkFile.ClerkPassword = base.BCDToInt(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				yapDigiClerkFile.ClerkStatus = (Synenia.Driver.YapDigiFiles.Enums.YapClerkStatusTypes)((ushort)receivedMessage[num++]);
				yapDigiClerkFile.ClerkAccessLevel = (Synenia.Driver.YapDigiFiles.Enums.YapClerkAccessLevelTypes)((ushort)receivedMessage[num++]);
				yapDigiClerkFile.ClerkLowerPLURange = base.BCDToInt(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				yapDigiClerkFile.ClerkUpperPLURange = base.BCDToInt(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				// Two BCD bytes, so at most four decimal digits.
				yapDigiClerkFile.ClerkLastLoginTime = base.BCDToInt(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++]
				});
				// Little-endian, unlike the big-endian length field; the encoder skips these four
				// bytes instead of writing them.
				yapDigiClerkFile.ClerkProfile = base.HexLittleEndianToInt(new byte[]
				{
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++],
					receivedMessage[num++]
				});
				text = string.Empty;
				array = new byte[64];
				for (int i = 0; i < 64; i++)
				{
					array[i] = receivedMessage[num++];
				}
				text = base.BytesToString(array);
				yapDigiClerkFile.ClerkAlphanumericPassword = text.TrimEnd(new char[1]);
			}
			catch (Exception ex)
			{
				// Any short message surfaces here as an index error; the partly filled record is
				// returned flagged, with the offset reached, rather than thrown.
				yapDigiClerkFile.IsCorrupted = true;
				yapDigiClerkFile.CorruptedInfo = "i: " + num.ToString() + " - " + ex.ToString();
			}
			return yapDigiClerkFile;
		}
	}
}
