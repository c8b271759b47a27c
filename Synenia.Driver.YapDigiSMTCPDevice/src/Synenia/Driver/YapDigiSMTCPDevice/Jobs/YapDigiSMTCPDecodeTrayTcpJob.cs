/*
 * Decodes one tray record: a 4-byte BCD tray number, 2 skipped bytes, a 2-byte BCD tare, 6 skipped
 * bytes, a 1-byte BCD tray type, 3 skipped bytes and a 17-byte name, 35 bytes in all. Any
 * exception marks the returned file as corrupted instead of propagating.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.Enums;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
	internal sealed class YapDigiSMTCPDecodeTrayTcpJob : YapDigiSMTCPAbstractDecodeJob
	{
		public YapDigiSMTCPDecodeTrayTcpJob(YapDigiAbstractDevice device)
			: base(device)
		{

		}

		public override YapDigiAbstractFile ProcessJob(byte[] bytes)
		{
			var file = new YapDigiTrayFile();

			var currentPosition = 0;

			try
			{
				var fieldBytes = new byte[4];

				fieldBytes[0] = bytes[currentPosition++];
				fieldBytes[1] = bytes[currentPosition++];
				fieldBytes[2] = bytes[currentPosition++];
				fieldBytes[3] = bytes[currentPosition++]; ;

				file.TrayNumber = EncodeHelper.BCDToInt(fieldBytes);
				// These are the two bytes in which the encode job stores the record length.
				currentPosition++;//OTD
				currentPosition++;//OTD

				fieldBytes = new byte[2];

				fieldBytes[0] = bytes[currentPosition++];
				fieldBytes[1] = bytes[currentPosition++];

				file.TrayTare = EncodeHelper.BCDToInt(fieldBytes);

				// Together these skips cover the 6 reserved bytes that the encoder leaves after
				// the tare.
				currentPosition += 4;//OTD
				currentPosition += 2;//OTD

				fieldBytes = new byte[1];

				fieldBytes[0] = bytes[currentPosition++]; ;

				var trayTypeInInt = EncodeHelper.BCDToByte(fieldBytes);

				// A zero type byte maps to Trayload, and every other value maps to Trayless.
				if (trayTypeInInt == 0)
				{
					file.TrayType = YapTrayType.Trayload;
				}
				else
				{
					file.TrayType = YapTrayType.Trayless;
				}

				// Three reserved bytes separate the type from the name, which starts at offset 18.
				currentPosition += 3;//OTD

				var str = string.Empty;
				fieldBytes = new byte[17];
				for (var i = 0; i < 17; i++)
				{
					fieldBytes[i] = bytes[currentPosition++];
				}

				str = EncodeHelper.BytesToString(fieldBytes , CharacterEncoding);

				file.TrayName = str.TrimEnd('\0');

				


				// A successful decode returns here; the return after the catch is reached only on
				// failure.
				return file;
			}
			catch (Exception ex)
			{
				file.IsCorrupted = true;
				// Fields read before the failure keep their values, and the position recorded is
				// one past the failing index.
				file.CorruptedInfo = "i: " + currentPosition + " - " + ex;
			}


			return file;
		}
	}
}
