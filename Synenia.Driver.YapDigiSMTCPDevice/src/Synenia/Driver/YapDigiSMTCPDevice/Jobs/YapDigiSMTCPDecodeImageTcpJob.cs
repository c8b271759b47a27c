/*
 * Decodes an image record into a YapDigiImageFile holding a bitmap. It returns null when the
 * record has no pixel data or any step throws, whereas the other decoders here flag corruption
 * instead.
 */
using System;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
	internal sealed class YapDigiSMTCPDecodeImageTcpJob : YapDigiSMTCPAbstractDecodeJob
	{
		public YapDigiSMTCPDecodeImageTcpJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override YapDigiAbstractFile ProcessJob(byte[] bytes)
		{
			YapDigiImageFile imageFile = new YapDigiImageFile();

			int i = 0;
			try
			{
				byte[] tmpBytes = new byte[4];
				tmpBytes[0] = bytes[i++];
				tmpBytes[1] = bytes[i++];
				tmpBytes[2] = bytes[i++];
				tmpBytes[3] = bytes[i++];
				int tmpImageNumber = EncodeHelper.BCDToInt(tmpBytes);
				// The BCD value packs both numbers: 1230005 gives ImageNumber 123 and
				// ImageSubNumber 5.
				imageFile.ImageNumber = tmpImageNumber / 10000;
				imageFile.ImageSubNumber = tmpImageNumber % 10000;

				int totalLength = (bytes[i++] << 8) + bytes[i++];
				int length = bytes.Length;
				if (totalLength > 6)
				{
					// The width byte counts 8-pixel groups, and pixel data runs from offset 7 to
					// the array end. A width byte of 16 with 320 data bytes gives a 128 by 20
					// bitmap; every byte is inverted first.
					int width = bytes[i++] * 8;
					tmpBytes = new byte[length - i];
					Array.Copy(bytes, i, tmpBytes, 0, length - i);
					int height = tmpBytes.Length / (width / 8);
					for (int j = 0; j < tmpBytes.Length; j++)
					{
						tmpBytes[j] = (byte) (255 - tmpBytes[j]);
					}

					imageFile.ImageData = EncodeHelper.BytesToBitmap(tmpBytes, width, height);
					return imageFile;
				}

				return null;
			}
			catch
			{
				return null;
			}
		}
	}
}
