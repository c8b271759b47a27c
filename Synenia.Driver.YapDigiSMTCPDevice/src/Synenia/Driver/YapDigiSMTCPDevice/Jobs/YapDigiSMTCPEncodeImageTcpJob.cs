/*
 * Writes an image record into the caller's buffer at i: a BCD number, two length bytes, one size
 * byte, then the pixel bytes from BitmapToBytes. i advances by ref past the record.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Enums;

namespace Synenia.Driver.YapDigiSMTCPDevice.Jobs
{
	internal sealed class YapDigiSMTCPEncodeImageTcpJob : YapDigiSMTCPAbstractEncodeJob
	{
		public YapDigiSMTCPEncodeImageTcpJob(YapDigiAbstractDevice device) : base(device)
		{
		}

		public override void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i)
		{
			YapDigiImageFile imageFile = supportedFile as YapDigiImageFile;
			using (System.Drawing.Bitmap bitmap = imageFile.GetImageData())
			{
				int j = i;
				// ImageNumber 123 with sub-number 5 becomes 1230005, the packing that the decoder
				// splits apart.
				byte[] tmpBytes = EncodeHelper.IntToBCD((imageFile.ImageNumber * 10000) + imageFile.ImageSubNumber, 4);
				buffer[i++] = tmpBytes[0];
				buffer[i++] = tmpBytes[1];
				buffer[i++] = tmpBytes[2];
				buffer[i++] = tmpBytes[3];

				int totalLengthIndex = i;
				i += 2;	// Total record length

				int tmpIndex = i;
				byte height = 0;
				i++;	// Height position

				tmpBytes = EncodeHelper.BitmapToBytes(bitmap, out height, true);
				for (int k = 0; k < tmpBytes.Length; k++)
				{
					buffer[i++] = tmpBytes[k];
				}

				// This byte gets the value BitmapToBytes returns through height. The image decoder
				// reads the same byte as the width in 8-pixel units.
				buffer[tmpIndex] = height;
				// The length covers the whole record, including the number and length bytes.
				tmpBytes = EncodeHelper.IntToHexBigEndian(i - j, 2);
				buffer[totalLengthIndex++] = tmpBytes[0];
				buffer[totalLengthIndex] = tmpBytes[1];
			}
		}
	}
}
