/*
 * Decodes one kind record: a 4-byte BCD kind number, 2 skipped bytes, then a 17-byte name decoded
 * with the device's character encoding, 23 bytes in all. Any exception is caught, so a short array
 * yields a file flagged as corrupted instead of throwing.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
	internal sealed class YapDigiSMTCPDecodeTraceabilityKindTcpJob : YapDigiSMTCPAbstractDecodeJob
	{
		
		public YapDigiSMTCPDecodeTraceabilityKindTcpJob(YapDigiAbstractDevice device)
			: base(device)
		{

		}
		
		public override YapDigiAbstractFile ProcessJob(byte[] bytes)
		{
			var file = new YapDigiTraceabilityKindFile();
			var currentPosition= 0;

			try
			{
				var fieldBytes = new byte[4];

				fieldBytes[0] = bytes[currentPosition++];
				fieldBytes[1] = bytes[currentPosition++];
				fieldBytes[2] = bytes[currentPosition++];
				fieldBytes[3] = bytes[currentPosition++];

				file.KindNumber = EncodeHelper.BCDToInt(fieldBytes);

				// Skips the two bytes in which the encode job places the record length.
				currentPosition++;//OTD
				currentPosition++;//OTD

				var str = string.Empty;
				fieldBytes = new byte[17];
				for (var i = 0; i < 17; i++)
				{
					fieldBytes[i] = bytes[currentPosition++];
				}

				str = EncodeHelper.BytesToString(fieldBytes, CharacterEncoding);

				// The NUL padding after a short name is trimmed off.
				file.KindName.Text = str.TrimEnd('\0');
			}
			catch (Exception ex)
			{
				file.IsCorrupted = true;
				// Because the index is post-incremented before the access throws, the recorded
				// position is one past the failing byte.
				file.CorruptedInfo = "i: " + currentPosition + " - " + ex;
			}


			return file;
		}
	}
}
