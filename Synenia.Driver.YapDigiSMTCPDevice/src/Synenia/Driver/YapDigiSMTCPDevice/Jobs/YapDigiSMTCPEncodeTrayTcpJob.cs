/*
 * Writes one tray record into a shared buffer at index i, advancing i past it. Layout: a 4-byte
 * BCD tray number, 2 length bytes, a 2-byte BCD tare, 6 reserved bytes, a 1-byte BCD tray type, 3
 * reserved bytes and a 17-byte name. The length bytes are filled at the end with the record size,
 * 35, so the buffer needs that much room from i.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
	internal sealed class YapDigiSMTCPEncodeTrayTcpJob : YapDigiSMTCPAbstractEncodeJob
	{

		public YapDigiSMTCPEncodeTrayTcpJob(YapDigiAbstractDevice device)
			:base(device)
		{
			
		}

		public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
		{
			// If the file is not a tray file, this is null and reading TrayNumber throws.
			var file = supportedFile as YapDigiTrayFile;

			var lastStartPosition = i;


			var bytes = EncodeHelper.IntToBCD(file.TrayNumber, 4);
			buffer[i++] = bytes[0];
			buffer[i++] = bytes[1];
			buffer[i++] = bytes[2];
			buffer[i++] = bytes[3];

			// The two length bytes are reserved here and written once the record is complete.
			var currentPosition = i; //ilk byte (chunk size)
			++i;                     //ikinci byte (chunk size)
			++i;                     //<<< Otd


			bytes = EncodeHelper.IntToBCD(file.TrayTare, 2);
			buffer[i++] = bytes[0];
			buffer[i++] = bytes[1];

			// These 6 reserved bytes match the two skips of 4 and 2 in the decode job.
			i += 6; //OTD

			// The enum's numeric value is written as one BCD byte; on decoding, a zero byte
			// becomes Trayload and any other value becomes Trayless.
			bytes = EncodeHelper.IntToBCD((int)file.TrayType, 1);
			buffer[i++] = bytes[0];

			i += 3; //OTD

			bytes = EncodeHelper.StringToBytes(file.TrayName, CharacterEncoding);
			var realLength = bytes.Length;
			// The name is cut to 17 bytes, and unused positions are skipped rather than written.
			for (var ii = 0; ii < 17; ii++)
			{
				if (ii < realLength)
				{
					buffer[i++] = bytes[ii];
				}
				else
				{
					++i;
				}
			}

			// The size written is 4 + 2 + 2 + 6 + 1 + 3 + 17 = 35, measured from the start index.
			bytes = EncodeHelper.IntToHexBigEndian(i - lastStartPosition, 2);
			buffer[currentPosition++] = bytes[0];
			buffer[currentPosition] = bytes[1];
		}
	}
}
