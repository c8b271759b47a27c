using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
	internal sealed class YapDigiSMTCPDecodeTraceabilityCategoryTcpJob : YapDigiSMTCPAbstractDecodeJob
	{
		
		public YapDigiSMTCPDecodeTraceabilityCategoryTcpJob(YapDigiAbstractDevice device)
			: base(device)
		{

		}
		
		public override YapDigiAbstractFile ProcessJob(byte[] bytes)
		{
			// Same layout as the breed record: 4-byte BCD number, 2 length bytes, 17-byte name.
			var file = new YapDigiTraceabilityCategoryFile();
			var currentPosition= 0;

			// A truncated buffer is reported through IsCorrupted rather than as an exception.
			try
			{
				var s = new byte[4];

				s[0] = bytes[currentPosition++];
				s[1] = bytes[currentPosition++];
				s[2] = bytes[currentPosition++];
				s[3] = bytes[currentPosition++];

				file.CategoryNumber = EncodeHelper.BCDToInt(s);

				// The record length from the header is skipped; field offsets are fixed.
				currentPosition++;//OTD
				currentPosition++;//OTD

				var str = string.Empty;
				s = new byte[17];
				for (var i = 0; i < 17; i++)
				{
					s[i] = bytes[currentPosition++];
				}

				str = EncodeHelper.BytesToString(s, CharacterEncoding);

				// Trailing NULs are field padding.
				file.CategoryName.Text = str.TrimEnd('\0');
			}
			catch (Exception ex)
			{
				file.IsCorrupted = true;
				file.CorruptedInfo = "i: " + currentPosition + " - " + ex;
			}


			return file;
		}
	}
}
