/*
 * Encodes one kind record into a shared buffer: a 4-byte BCD kind number, 2 length bytes and a
 * 17-byte name, advancing the caller's index past all 23 bytes. The length is back-filled after
 * the name, and the buffer must have room for the full record from i.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
	internal sealed class YapDigiSMTCPEncodeTraceabilityKindTcpJob : YapDigiSMTCPAbstractEncodeJob
	{

		public YapDigiSMTCPEncodeTraceabilityKindTcpJob(YapDigiAbstractDevice device)
			:base(device)
		{
			
		}

		public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
		{
			// A mismatched file type yields null here, and reading KindNumber then throws.
			var file = supportedFile as YapDigiTraceabilityKindFile;

			var lastStartPosition = i;

			var bytes = EncodeHelper.IntToBCD(file.KindNumber, 4);
			buffer[i++] = bytes[0];
			buffer[i++] = bytes[1];
			buffer[i++] = bytes[2];
			buffer[i++] = bytes[3];

			// The length field is skipped for now and written at the end.
			var currentPosition = i; //ilk byte (chunk size)
			++i;                     //ikinci byte (chunk size)
			++i;                     //<<< Otd

			bytes = EncodeHelper.StringToBytes(file.KindName.Text, CharacterEncoding);
			var realLength = bytes.Length;
			// The name is truncated at 17 bytes, and padding positions are skipped rather than
			// written.
			for (var ii = 0; ii < 17; ii++)
			{
				if (ii<realLength)
				{
					buffer[i++] = bytes[ii];
				}
				else
				{
					++i;
				}
			}

			// The record size, here 4 + 2 + 17 = 23, is measured from the start index and stored
			// in the reserved slot.
			bytes = EncodeHelper.IntToHexBigEndian(i - lastStartPosition, 2);
			buffer[currentPosition++] = bytes[0];
			buffer[currentPosition] = bytes[1];

		}
	}
}
