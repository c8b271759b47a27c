/*
 * Base for jobs that write a YapDigiAbstractFile into a byte buffer, a stream or a string.
 * Subclasses implement the three ProcessJob overloads and build fields with the protected helpers,
 * which pack numbers as BCD digits or as hex bytes in either byte order, zero-pad decimal text,
 * encode text in the device's code page and turn an image into packed 1-bit rows. The helpers
 * mirror the readers in YapDigiAbstractDecodeJob, and both classes take the code page from the
 * device when constructed.
 */
using Synenia.Driver.YapDigiDevice.Tools;
using Synenia.Driver.YapDigiFiles;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime;
using System.Text;

namespace Synenia.Driver.YapDigiDevice.Jobs
{
	public abstract class YapDigiAbstractEncodeJob : IEncodeJob<YapDigiAbstractFile>
	{
		//Constructor
		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		public YapDigiAbstractEncodeJob(YapDigiAbstractDevice device)
		{
			this.Device = device;
			this.ProtocollCharset = Encoding.GetEncoding((int) Device.EncodingCharacters);
		}
		public abstract void ProcessJob(YapDigiAbstractFile supportedFile, ref byte[] buffer, ref int i);
		public abstract void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream);
		public abstract void ProcessJob(YapDigiAbstractFile supportedFile, ref string dataString);

		#region protected properties
		protected YapDigiAbstractDevice Device { get; private set; }
		#endregion


		#region private properties
		private Encoding ProtocollCharset { get; set; }
		#endregion

		#region protected methods
		//Convert stringnumber to BCD byte array given len
		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		protected byte[] StringToBCD(string value, int numberOfBytes)
		{
			byte[] returnByteArray = new byte[numberOfBytes];
			// Pads to exactly two digits per byte, then packs each pair with the first digit in
			// the high nibble: ("1234", 3) becomes "001234", then {0x00, 0x12, 0x34}.
			while (value.Length < numberOfBytes * 2)
			{
				value = "0" + value;
			}
			// A longer string keeps only its first 2 × numberOfBytes digits, so ("12345", 2) gives
			// {0x12, 0x34}. A minus sign or any other non-digit makes int.Parse throw
			// FormatException.
			for (int i = 0, j = 0; i < numberOfBytes; i++, j += 2)
			{
				returnByteArray[i] = (byte)((int.Parse(value[j].ToString()) << 4) + (int.Parse(value[j + 1].ToString())));
			}
			return returnByteArray;
		}

		//Convert int to BCD byte array given len
		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		protected byte[] IntToBCD(int value, int numberOfBytes)
		{
			return StringToBCD(value.ToString(), numberOfBytes);
		}

		//Convert byte to BCD byte array given len
		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		protected byte[] ByteToBCD(byte value, int numberOfBytes)
		{
			return StringToBCD(value.ToString(), numberOfBytes);
		}

		//Convert double to BCD byte array given len
		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		protected byte[] DoubleToBCD(double value, int numberOfBytes)
		{
			// Stores two decimal places as a whole number, rounded: 12.34 becomes "1234". A result
			// with an exponent makes StringToBCD throw.
			return StringToBCD(Math.Round(value * 100).ToString(), numberOfBytes);
		}

		//Convert int to HEX byte array given len
		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		protected byte[] IntToHexLittleEndian(int value, int numberOfBytes)
		{
			byte[] returnByteArray = new byte[numberOfBytes];
			string stringFormat = (numberOfBytes * 2).ToString();

			stringFormat = "X" + stringFormat;

			string hexValue;
			// An X format with a width of 2 × numberOfBytes pads with leading zeros to that many
			// hex digits: (0x12, 2) gives "0012".
			hexValue = value.ToString(stringFormat);

			// Walks the digit pairs from the right, so the low byte comes first: "1234" becomes
			// {0x34, 0x12}, which HexLittleEndianToInt reads back as 0x1234. A value with more
			// digits than fit keeps only its leading 2 × numberOfBytes digits.
			for (int i = 0, j = ((numberOfBytes * 2) - 1); i < numberOfBytes; i++, j -= 2)
			{
				returnByteArray[i] = System.Convert.ToByte(hexValue[j - 1].ToString() + hexValue[j].ToString(), 16);
			}

			return returnByteArray;
		}

		//Convert byte to HEX byte array given len
		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		protected byte[] ByteToHexLittleEndian(byte value, int numberOfBytes)
		{
			return IntToHexLittleEndian(value, numberOfBytes);
		}

		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		protected byte[] IntToHexBigEndian(int value, int numberOfBytes)
		{
			byte[] returnByteArray = new byte[numberOfBytes];
			string stringFormat = (numberOfBytes * 2).ToString();

			stringFormat = "X" + stringFormat;

			string hexValue;
			hexValue = value.ToString(stringFormat);

			// Takes the pairs from the left, high byte first, so (0x1234, 2) gives {0x12, 0x34}.
			for (int i = 0, j = 0; i < numberOfBytes; i++, j += 2)
			{
				returnByteArray[i] = System.Convert.ToByte(hexValue[j].ToString() + hexValue[j + 1].ToString(), 16);
			}

			return returnByteArray;
		}

		//Convert byte to HEX byte array given len
		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		protected byte[] ByteToHexBigEndian(byte value, int numberOfBytes)
		{
			return IntToHexBigEndian(value, numberOfBytes);
		}

		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		protected string StringNumberToSpecialFormat(string value, int numberOfDigits)
		{
			while (value.Length < numberOfDigits)
			{
				value = "0" + value;
			}

			return value;
		}

		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		protected string IntNumberToSpecialFormat(int value, int numberOfDigits)
		{
			// Decimal zero padding, for example (42, 5) gives "00042".
			return StringNumberToSpecialFormat(value.ToString(), numberOfDigits);
		}

		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		protected byte CharToByte(char value)
		{
			// Only the first encoded byte is returned, so a character that the code page encodes
			// in several bytes loses the rest.
			return ProtocollCharset.GetBytes(new char[] { value })[0];
		}

		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		protected byte[] StringToBytes(string value)
		{
			return ProtocollCharset.GetBytes(value);
		}

		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		protected byte[] BitmapToBytes(Bitmap bitmap, out byte stride)
		{
			stride = 0;

			//Black and white image
			bitmap.RotateFlip(RotateFlipType.Rotate180FlipX);
			// Inversion is on, so in the managed conversion a dark pixel ends up as a 1 bit and a
			// light one as 0.
			Bitmap bmp = YapFastColorConversion.ConvertImageTo1bb(bitmap, true);

			MemoryStream ms = new MemoryStream();
			// The 1-bit image is saved as PNG into memory and loaded again. The bytes below are
			// read from that reloaded copy, whose stream stays open until the copy is disposed.
			bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
			bmp.Dispose();
			bmp = (Bitmap)Image.FromStream(ms);

			byte[] bitmapStoreData = null;
			BitmapData bitmapData = new BitmapData();
			int retryCount = 10;
			bool retry = true;
			while (retry && retryCount > 0)
			{
				bmp.LockBits(new Rectangle(0, 0, bmp.Width, bmp.Height), ImageLockMode.ReadOnly, bmp.PixelFormat, bitmapData);
				// The array holds whole locked rows, each padded to the stride, for a total of
				// stride × height bytes.
				bitmapStoreData = new byte[bitmapData.Stride * bitmapData.Height];
				// The stride is returned as a byte, so only its low eight bits survive: a stride
				// of 260 comes back as 4.
				stride = (byte)bitmapData.Stride;
				try
				{
					System.Runtime.InteropServices.Marshal.Copy(bitmapData.Scan0, bitmapStoreData, 0, bitmapData.Stride * bitmapData.Height);
					retry = false;
				}
				catch (Exception ex)
				{
					if (retryCount > 0)
					{
						bmp.UnlockBits(bitmapData);
						throw new Exception("Could not access raw image data.", ex);
					}
				}

				bmp.UnlockBits(bitmapData);
				retryCount--;
			}
			bmp.Dispose();
			ms.Close();
			ms.Dispose();

			return bitmapStoreData;
		}

		#endregion
	}
}
