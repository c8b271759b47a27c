/*
 * Decodes one category record: a 4-byte BCD category number, 2 skipped bytes, then a 17-byte name
 * in the device's character encoding, 23 bytes in all. Any exception, for example from an array
 * shorter than 23 bytes, leaves the file marked corrupted rather than propagating.
 */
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
			var file = new YapDigiTraceabilityCategoryFile();
			var currentPosition= 0;

			try
			{
				var fieldBytes = new byte[4];

				fieldBytes[0] = bytes[currentPosition++];
				fieldBytes[1] = bytes[currentPosition++];
				fieldBytes[2] = bytes[currentPosition++];
				fieldBytes[3] = bytes[currentPosition++];

				file.CategoryNumber = EncodeHelper.BCDToInt(fieldBytes);

				// These skipped bytes are the record length that the encode job writes; their
				// value is not checked.
				currentPosition++;//OTD
				currentPosition++;//OTD

				var str = string.Empty;
				fieldBytes = new byte[17];
				for (var i = 0; i < 17; i++)
				{
					fieldBytes[i] = bytes[currentPosition++];
				}

				str = EncodeHelper.BytesToString(fieldBytes, CharacterEncoding);

				// Trimming drops the NUL padding that fills names shorter than 17 bytes.
				file.CategoryName.Text = str.TrimEnd('\0');
			}
			catch (Exception ex)
			{
				file.IsCorrupted = true;
				// Fields decoded before the failure keep their values; the reported position is
				// one past the index that failed.
				file.CorruptedInfo = "i: " + currentPosition + " - " + ex;
			}


			return file;
		}
	}
}
