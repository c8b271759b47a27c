/*
 * Decodes a logo record into a YapDigiLogoFile holding a 128-pixel-wide bitmap, flagging the
 * object as corrupted on failure.
 */
using System;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
	internal sealed class YapDigiSMTCPDecodeLogoTcpJob : YapDigiSMTCPAbstractDecodeJob
	{
		public YapDigiSMTCPDecodeLogoTcpJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override YapDigiAbstractFile ProcessJob(byte[] bytes)
		{
			YapDigiLogoFile logoFile = new YapDigiLogoFile();
			
			int i = 0;
			try
			{
				byte[] tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				logoFile.LogoNumber = EncodeHelper.BCDToInt(tmpBytes);

				int totalLength = (bytes[i++] << 8) + bytes[i++];
				// Pixel data runs from offset 6 up to totalLength, which counts from the start of
				// the record; any bytes past it are ignored.
				tmpBytes = new byte[totalLength - i];
				Array.Copy(bytes, i, tmpBytes, 0, totalLength - i);

				// Each row is 16 bytes, so totalLength 326 leaves 320 bytes and gives a height of
				// 20. Every byte is inverted before conversion.
				int height = tmpBytes.Length / 16;
				for (int j = 0; j < tmpBytes.Length; j++)
				{
					tmpBytes[j] = (byte) (255 - tmpBytes[j]);
				}

				logoFile.LogoData = EncodeHelper.BytesToBitmap(tmpBytes, 128, height);
			}
			catch (Exception ex)
			{
				logoFile.IsCorrupted = true;
				logoFile.CorruptedInfo = "i: " + i + " - " + ex;
			}

			return logoFile;
		}
	}
}
