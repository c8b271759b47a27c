/*
 * Base for jobs that turn raw device data, given as bytes, a stream or a string, into a
 * YapDigiAbstractFile. Subclasses implement the three ProcessJob overloads and read fields with
 * the protected helpers, which decode packed BCD digits, hex bytes in either byte order, text in
 * the device's code page and 1-bit image rows. The readers pair with the writers in
 * YapDigiAbstractEncodeJob, and BytesToBitmap applies the same flip that BitmapToBytes applies
 * before packing.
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
	public abstract class YapDigiAbstractDecodeJob : IDecodeJob<YapDigiAbstractFile>
	{
		//Constructor
		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		public YapDigiAbstractDecodeJob(YapDigiAbstractDevice device)
		{
			this.Device = device;
			// The device's EncodingCharacters value is used as a code page number.
			// Encoding.GetEncoding throws if that page is unknown, so no job can be built for such
			// a device.
			this.ProtocollCharset = Encoding.GetEncoding((int)Device.EncodingCharacters);
		}
		public abstract YapDigiAbstractFile ProcessJob(byte[] bytes);
		public abstract YapDigiAbstractFile ProcessJob(Stream dataStream);
		public abstract YapDigiAbstractFile ProcessJob(string dataString);

		#region protected properties
		protected YapDigiAbstractDevice Device { get; private set; }
		#endregion


		#region private properties
		private Encoding ProtocollCharset { get; set; }
		#endregion

		#region protected methods
		//BCD to string
		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		protected string BCDToString(byte[] bytes)
		{
			string stringValue = string.Empty;
			int firstByte = 0;
			int secondByte = 0;
			// Each byte yields two decimal characters, high nibble first: {0x12, 0x34} gives
			// "1234", and an empty array gives an empty string. A nibble above 9 prints as two
			// digits, so 0x0A gives "010".
			foreach (byte b in bytes)
			{
				//Fix for file system on digitizerdevice
				if (b < 16)
				{
					firstByte = 0;
					secondByte = b;
				}
				else
				{
					firstByte = b >> 4;
					// Casting the left shift to byte drops the high nibble, and shifting back
					// yields the low one: 0x37 becomes 0x70, then 7.
					byte rightShift = (byte)(b << 4);
					secondByte = rightShift >> 4;
				}

				stringValue = stringValue + firstByte.ToString() + secondByte.ToString();
			}
			return stringValue;
		}

		//BCD to int
		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		protected int BCDToInt(byte[] bytes)
		{
			// Leading zeros vanish in parsing, so "0042" gives 42. An empty array gives an empty
			// string, which int.Parse rejects with a FormatException.
			return int.Parse(BCDToString(bytes));
		}

		//BCD to byte
		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		protected byte BCDToByte(byte[] bytes)
		{
			return byte.Parse(BCDToString(bytes));
		}

		//BCD to double
		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		protected double BCDToDouble(byte[] bytes)
		{
			string stringNumber = BCDToString(bytes);
			// The last two digits are the fraction: "001234" gives 12.34.
			return (double.Parse(stringNumber) / 100);
		}

		//Hex to string
		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		protected string HexLittleEndianToString(byte[] bytes)
		{
			// Three or more bytes have their pairs reversed: {0x56, 0x34, 0x12} gives "563412",
			// then "123456".
			string intermediateString = HexBigEndianToString(bytes);
			// 2016-March-30 DiS-411
			if (intermediateString.Length > 4)
			{
				string reversedString = string.Empty;
				for (int i = intermediateString.Length - 2; i >= 0; i -= 2)
				{
					reversedString = reversedString + intermediateString.Substring(i, 2);
				}
				return reversedString;

			}
			else // as was before
			{
				// Two bytes swap their pairs, so {0x34, 0x12} reads as 0x1234. One byte was padded
				// to "0500" and becomes "0005". An empty array leaves only "00", and reading
				// position 2 throws IndexOutOfRangeException.
				return intermediateString[2].ToString() + intermediateString[3].ToString() +
				intermediateString[0].ToString() + intermediateString[1].ToString();
			}


		}

		//Hex to int
		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		protected int HexLittleEndianToInt(byte[] bytes)
		{
			return Convert.ToInt32(HexLittleEndianToString(bytes), 16);
		}

		protected byte HexLittleEndianToByte(byte[] bytes)
		{
			return Convert.ToByte(HexLittleEndianToString(bytes), 16);
		}

		protected long HexLittleEndianToLong(byte[] bytes)
		{
			return Convert.ToInt64(HexLittleEndianToString(bytes), 16);
		}

		//Hex to string
		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		protected string HexBigEndianToString(byte[] bytes)
		{
			string returnValue = string.Empty;
			foreach (byte b in bytes)
			{
				returnValue = returnValue + b.ToString("X2");
			}

			// A single byte is padded on the right, so {0x05} reads as "0500", and
			// HexBigEndianToInt returns 1280.
			if (returnValue.Length < 4)
				returnValue = returnValue + "00";

			return returnValue;
		}

		//Hex to int
		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		protected int HexBigEndianToInt(byte[] bytes)
		{
			return Convert.ToInt32(HexBigEndianToString(bytes), 16);
		}

		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		protected long HexBigEndianToLong(byte[] bytes)
		{
			return Convert.ToInt64(HexBigEndianToString(bytes), 16);
		}

		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		protected char ByteToChar(byte value)
		{
			return ProtocollCharset.GetChars(new byte[] { value })[0];
		}

		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		protected string BytesToString(byte[] value)
		{
			return ProtocollCharset.GetString(value);
		}

		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		protected Bitmap BytesToBitmap(byte[] bytes, int width, int height)
		{
			// 1 bbp format means this page has 8 pixels per byte.
			byte[] bitmapStoreData = new byte[(width / 8) * height];

			// The source holds width/8 bytes per row with no padding, and each row is copied to
			// its stride offset in the locked bitmap. A width of 100 copies 12 bytes (96 pixels)
			// per row, and a source shorter than (width/8) × height bytes makes Marshal.Copy
			// throw.
			Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format1bppIndexed);
			BitmapData bitmapData = new BitmapData();
			int retryCount = 10;
			bool retry = true;
			while (retry && retryCount > 0)
			{
				try
				{
					bitmapData = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.WriteOnly, bitmap.PixelFormat);
					for (int row = 0; row < height; row++)
					{
						System.Runtime.InteropServices.Marshal.Copy(bytes, row * (width / 8), IntPtr.Add(bitmapData.Scan0, row * bitmapData.Stride), (width / 8));
					}
					retry = false;
				}
				catch (Exception ex)
				{
					if (retryCount > 0)
					{
						bitmap.UnlockBits(bitmapData);
						throw new Exception("Could not access raw image data.", ex);
					}
				}

				bitmap.UnlockBits(bitmapData);
				retryCount--;
			}

			//Fix
			Bitmap finalBitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
			// Drawing the 1-bit image onto a 24-bit RGB bitmap gives the caller an ordinary colour
			// image; the Graphics object is disposed before the flip.
			Graphics gr = Graphics.FromImage(finalBitmap);
			gr.DrawImage(bitmap, new Point(0, 0));
			gr.Dispose();

			// Rotate180FlipX amounts to a vertical flip, so the first row of device data ends up
			// at the bottom. BitmapToBytes applies the same flip before encoding, so the two
			// cancel out.
			finalBitmap.RotateFlip(RotateFlipType.Rotate180FlipX);
			return finalBitmap;
		}

		[TargetedPatchingOptOut("Performance critical to inline across NGen image boundaries")]
		protected string StringNumberToSpecialFormat(string value, int numberOfDigits)
		{
			// Left-pads with zeros to numberOfDigits, so ("7", 3) gives "007"; longer strings come
			// back unchanged.
			while (value.Length < numberOfDigits)
			{
				value = "0" + value;
			}

			return value;
		}

		#endregion
	}
}
