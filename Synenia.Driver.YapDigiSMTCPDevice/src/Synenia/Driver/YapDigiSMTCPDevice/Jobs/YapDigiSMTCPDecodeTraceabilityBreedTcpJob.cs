/*
 * Decodes one breed record from a byte array that starts at the record. The layout is a 4-byte BCD
 * breed number, 2 skipped bytes and a 17-byte name in the device's character encoding, 23 bytes in
 * all. Any exception, such as reading past the end of a short array, is caught and returns a file
 * marked corrupted instead of throwing.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
	internal sealed class YapDigiSMTCPDecodeTraceabilityBreedTcpJob : YapDigiSMTCPAbstractDecodeJob
	{
		
		public YapDigiSMTCPDecodeTraceabilityBreedTcpJob(YapDigiAbstractDevice device)
			: base(device)
		{

		}
		
		public override YapDigiAbstractFile ProcessJob(byte[] bytes)
		{
			var file = new YapDigiTraceabilityBreedFile();
			var currentPosition= 0;

			try
			{
				var fieldBytes = new byte[4];

				fieldBytes[0] = bytes[currentPosition++];
				fieldBytes[1] = bytes[currentPosition++];
				fieldBytes[2] = bytes[currentPosition++];
				fieldBytes[3] = bytes[currentPosition++];

				file.BreedNumber = EncodeHelper.BCDToInt(fieldBytes);

				// These two bytes are where the matching encode job stores the record length;
				// decoding does not need them.
				currentPosition++;//OTD
				currentPosition++;//OTD

				var str = string.Empty;
				fieldBytes = new byte[17];
				for (var i = 0; i < 17; i++)
				{
					fieldBytes[i] = bytes[currentPosition++];
				}

				str = EncodeHelper.BytesToString(fieldBytes, CharacterEncoding);

				// Trailing NUL bytes from the fixed-width padding are removed.
				file.BreedName.Text = str.TrimEnd('\0');
			}
			catch (Exception ex)
			{
				file.IsCorrupted = true;
				// currentPosition has already moved past the failing index, so a 10-byte input
				// fails at index 10 and reports i: 11.
				file.CorruptedInfo = "i: " + currentPosition + " - " + ex;
			}


			return file;
		}
	}
}
