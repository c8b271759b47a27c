/*
 * Writes one breed record into a shared buffer at index i and advances i past it. The layout is a
 * 4-byte BCD number, 2 length bytes and a 17-byte name, and the length bytes are filled only after
 * the name is written. The buffer must have 23 free bytes from i, otherwise indexing throws.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
	internal sealed class YapDigiSMTCPEncodeTraceabilityBreedTcpJob : YapDigiSMTCPAbstractEncodeJob
	{

		public YapDigiSMTCPEncodeTraceabilityBreedTcpJob(YapDigiAbstractDevice device)
			:base(device)
		{
			
		}

		public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
		{
			// If the file is not a breed file, the as cast gives null and the next property access
			// throws.
			var file = supportedFile as YapDigiTraceabilityBreedFile;

			var lastStartPosition = i;

			var bytes = EncodeHelper.IntToBCD(file.BreedNumber, 4);
			buffer[i++] = bytes[0];
			buffer[i++] = bytes[1];
			buffer[i++] = bytes[2];
			buffer[i++] = bytes[3];

			// The two length bytes are reserved here and filled in at the end, once the record
			// size is known.
			var currentPosition = i; //ilk byte (chunk size)
			++i;                     //ikinci byte (chunk size)
			++i;                     //<<< Otd

			bytes = EncodeHelper.StringToBytes(file.BreedName.Text, CharacterEncoding);
			var realLength = bytes.Length;
			// Names are cut to 17 bytes; unused positions are skipped and keep whatever the buffer
			// already holds there.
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

			// The length counts the whole record including the number and the length bytes
			// themselves: 4 + 2 + 17 = 23.
			bytes = EncodeHelper.IntToHexBigEndian(i - lastStartPosition, 2);
			buffer[currentPosition++] = bytes[0];
			buffer[currentPosition] = bytes[1];

		}
	}
}
