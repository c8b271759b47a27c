/*
 * Writes one category record into the caller's buffer at index i: a 4-byte BCD category number, 2
 * length bytes and a 17-byte name, leaving i just after it. The length bytes are written last
 * because they hold the size of the finished record. The buffer needs 23 bytes of room from i.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
	internal sealed class YapDigiSMTCPEncodeTraceabilityCategoryTcpJob : YapDigiSMTCPAbstractEncodeJob
	{

		public YapDigiSMTCPEncodeTraceabilityCategoryTcpJob(YapDigiAbstractDevice device)
			:base(device)
		{
			
		}

		public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
		{
			// A file of any other type makes this null, so the following access to CategoryNumber
			// throws.
			var file = supportedFile as YapDigiTraceabilityCategoryFile;

			var lastStartPosition = i;

			var bytes = EncodeHelper.IntToBCD(file.CategoryNumber, 4);
			buffer[i++] = bytes[0];
			buffer[i++] = bytes[1];
			buffer[i++] = bytes[2];
			buffer[i++] = bytes[3];

			// The position of the length field is remembered so it can be filled in after the
			// name.
			var currentPosition = i; //ilk byte (chunk size)
			++i;                     //ikinci byte (chunk size)
			++i;                     //<<< Otd

			bytes = EncodeHelper.StringToBytes(file.CategoryName.Text, CharacterEncoding);
			var realLength = bytes.Length;
			// Only the first 17 encoded bytes of the name are copied; shorter names leave the
			// remaining positions untouched.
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

			// Every record is 23 bytes, so the length written is 23, computed from how far i has
			// moved.
			bytes = EncodeHelper.IntToHexBigEndian(i - lastStartPosition, 2);
			buffer[currentPosition++] = bytes[0];
			buffer[currentPosition] = bytes[1];

		}
	}
}
