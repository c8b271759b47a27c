using System;
using System.Runtime.InteropServices;

namespace Synenia.Driver
{
    /// <summary>
    /// Helper class to encode data and validate it.
    /// </summary>
    public class EncodeHelper
    {
        #region Validation

        /// <summary>
        /// Converts a decimal string to BCD.
        /// </summary>
        /// <returns>The BCD representation.</returns>
        /// <param name="value">Value.</param>
        /// <param name="numberOfBytes">Number of bytes.</param>
        public static byte[] StringToBCD(string value, int numberOfBytes)
        {
            // Digits are packed two per byte, high nibble first, so "1234" in two bytes gives 0x12
            // 0x34.
            var buffer = new byte[numberOfBytes];

            // Pad front of string with zeros
            while (value.Length < numberOfBytes * 2)
            {
                // Left padding keeps the value right-aligned: "5" in two bytes becomes "0005", or
                // 0x00 0x05.
                value = "0" + value;
            }

            int j = 0;
            // Only the first numberOfBytes * 2 characters are read, so a longer string keeps its
            // leading digits and loses the rest; a sign, a decimal point or any other non-digit
            // makes int.Parse throw.
            for (int i = 0; i < numberOfBytes; i++)
            {
                buffer[i] = (byte)((int.Parse(value[j].ToString()) << 4)
                      + int.Parse(value[j + 1].ToString()));
                j += 2;
            }


            return buffer;
        }

        /// <summary>
        /// Converts an integer to BCD.
        /// </summary>
        /// <returns>The BCD representation.</returns>
        /// <param name="value">Value.</param>
        /// <param name="numberOfBytes">Number of bytes.</param>
        public static byte[] IntToBCD(int value, int numberOfBytes)
        {
            return StringToBCD(value.ToString(), numberOfBytes);
        }

        /// <summary>
        /// Converts an long to BCD.
        /// </summary>
        /// <returns>The BCD representation.</returns>
        /// <param name="value">Value.</param>
        /// <param name="numberOfBytes">Number of bytes.</param>
        public static byte[] LongToBCD(long value, int numberOfBytes)
        {
            return StringToBCD(value.ToString(), numberOfBytes);
        }

        /// <summary>
        /// Converts an byte to BCD.
        /// </summary>
        /// <returns>The BCD representation.</returns>
        /// <param name="value">Value.</param>
        /// <param name="numberOfBytes">Number of bytes.</param>
        public static byte[] ByteToBCD(byte value, int numberOfBytes)
        {
            return StringToBCD(value.ToString(), numberOfBytes);
        }

        /// <summary>
        /// Converts an double to BCD.
        /// </summary>
        /// <returns>The BCD representation.</returns>
        /// <param name="value">Value.</param>
        /// <param name="numberOfBytes">Number of bytes.</param>
        public static byte[] DoubleToBCD(double value, int numberOfBytes)
        {
            // Scaling by 100 and rounding fixes two decimal places, so 12.34 gives "1234"; a result
            // with an exponent in its text makes StringToBCD throw.
            double newValue = Math.Round(value * 100);
            return StringToBCD(newValue.ToString(), numberOfBytes);
        }

        /// <summary>
        /// Converts a byte array in BCD to string.
        /// </summary>
        /// <returns>The BCD to string.</returns>
        /// <param name="bytes">Bytes in BCD.</param>
        public static string BCDToString(byte[] bytes)
        {
            return BCDToString(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Converts a byte array in BCD to string 
        /// starting from offset specific number of bytes.
        /// </summary>
        /// <returns>The BCD to string.</returns>
        /// <param name="bytes">Bytes in BCD.</param>
        /// <param name="offset">Offset.</param>
        /// <param name="length">Number of bytes.</param>
        public static string BCDToString(
                byte[] bytes, int offset, int length)
        {
            // Each byte becomes two characters, so the result length is always 2 * length and
            // keeps its leading zeros.
            string output = string.Empty;
            int high = 0, low = 0;

            for (int i = offset; i < offset + length; i++)
            {
                byte b = bytes[i];

                // An 8 bit stored as HEX eg. 00 -> 99
                if (b < 0x10)
                {
                    high = 0;
                    low = b;
                }
                else
                {
                    high = b >> 4;
                    low = (byte)(b << 4) >> 4;
                }
                output += high.ToString() + low.ToString();
            }
            return output;
        }

        /// <summary>
        /// Converts a byte array in BCD to integer.
        /// </summary>
        /// <returns>The BCD to integer.</returns>
        /// <param name="bytes">Bytes in BCD.</param>
        public static int BCDToInt(byte[] bytes)
        {
            // int.Parse overflows above ten digits, so at most five bytes fit here.
            return int.Parse(BCDToString(bytes));
        }

        /// <summary>
        /// Converts a byte array in BCD to integer starting 
        /// from offset specific number of bytes.
        /// </summary>
        /// <returns>The BCD to integer.</returns>
        /// <param name="bytes">Bytes in BCD.</param>
        /// <param name="offset">Offset.</param>
        /// <param name="length">Number of bytes.</param>
        public static int BCDToInt(byte[] bytes, int offset, int length)
        {
            return int.Parse(BCDToString(bytes, offset, length));
        }

        /// <summary>
        /// Converts a byte array in BCD to long.
        /// </summary>
        /// <returns>The BCD to long.</returns>
        /// <param name="bytes">Bytes in BCD.</param>
        public static long BCDToLong(byte[] bytes)
        {
            return long.Parse(BCDToString(bytes));
        }

        /// <summary>
        /// Converts a byte array in BCD to long starting from 
        /// offset specific number of bytes.
        /// </summary>
        /// <returns>The BCD to long.</returns>
        /// <param name="bytes">Bytes in BCD.</param>
        /// <param name="offset">Offset.</param>
        /// <param name="length">Number of bytes.</param>
        public static long BCDToLong(byte[] bytes, int offset, int length)
        {
            return long.Parse(BCDToString(bytes, offset, length));
        }

        /// <summary>
        /// Converts a byte array in BCD to byte value.
        /// </summary>
        /// <returns>The BCD to byte.</returns>
        /// <param name="bytes">Bytes in BCD.</param>
        public static byte BCDToByte(byte[] bytes)
        {
            return byte.Parse(BCDToString(bytes));
        }

        /// <summary>
        /// Converts a byte array in BCD to double representation.
        /// </summary>
        /// <returns>The BCD to double.</returns>
        /// <param name="bytes">Bytes in BCD.</param>
        public static double BCDToDouble(byte[] bytes)
        {
            // Reverses DoubleToBCD: "001234" gives 12.34.
            return (double.Parse(BCDToString(bytes))) / 100;
        }

        /// <summary>
        /// Converts an integer to hex byte array with Little Endian representation.
        /// </summary>
        /// <returns>The hex to little endian.</returns>
        /// <param name="value">Value.</param>
        /// <param name="numberOfBytes">Number of bytes.</param>
        public static byte[] IntToHexLittleEndian(int value, int numberOfBytes)
        {
            var bytes = new byte[numberOfBytes];
            // The "X" format pads to numberOfBytes * 2 hex digits; a value that needs more digits
            // gives a longer string, and only its rightmost digits are packed.
            string hex = value.ToString(
                        "X" + (numberOfBytes * 2).ToString());

            // Hex pairs are read from the right end, so the least significant byte comes first:
            // 0x1234 in two bytes gives 0x34 0x12.
            for (int i = 0, j = (numberOfBytes * 2) - 1; i < numberOfBytes; i++)
            {
                bytes[i] = Convert.ToByte(hex[j - 1].ToString() + hex[j].ToString(), 16);
                j = j - 2;
            }
            return bytes;
        }

        /// <summary>
        /// Converts a byte to hex byte array with Little Endian representation. 
        /// </summary>
        /// <returns>The hex to little endian.</returns>
        /// <param name="value">Value.</param>
        /// <param name="numberOfBytes">Number of bytes.</param>
        public static byte[] ByteToHexLittleEndian(byte value, int numberOfBytes)
        {
            return IntToHexLittleEndian(value, numberOfBytes);
        }

        /// <summary>
        /// Converts an integer to hex byte array with Big Endian representation.
        /// </summary>
        /// <returns>The hex to big endian.</returns>
        /// <param name="value">Value.</param>
        /// <param name="numberOfBytes">Number of bytes.</param>
        public static byte[] IntToHexBigEndian(int value, int numberOfBytes)
        {
            var bytes = new byte[numberOfBytes];
            string hex = value.ToString(
                    "X" + (numberOfBytes * 2).ToString());

            // Hex pairs are read from the left, so the most significant byte comes first: 0x1234
            // in two bytes gives 0x12 0x34.
            for (int i = 0, j = 0; i < numberOfBytes; i++)
            {
                bytes[i] = Convert.ToByte(hex[j].ToString() + hex[j + 1].ToString(), 16);
                j = j + 2;
            }
            return bytes;
        }

        /// <summary>
        /// Converts a byte to hex byte array with Big Endian representation. 
        /// </summary>
        /// <returns>The hex to big endian.</returns>
        /// <param name="value">Value.</param>
        /// <param name="numberOfBytes">Number of bytes.</param>
        public static byte[] ByteToHexBigEndian(byte value, int numberOfBytes)
        {
            return IntToHexBigEndian(value, numberOfBytes);
        }

        /// <summary>
        /// Converts byte array to hex string with Little Endian representation.
        /// </summary>
        /// <returns>The hex to string.</returns>
        /// <param name="bytes">Bytes.</param>
        public static string HexLittleEndianToString(byte[] bytes)
        {
            string hex = HexBigEndianToString(bytes);

            // The two-byte layout is swapped directly; other lengths have their byte pairs
            // reversed in a loop.
            if (hex.Length != 4)
            {
                string reversed = string.Empty;
                for (int i = hex.Length - 2; i >= 0; i -= 2)
                {
                    reversed += hex.Substring(i, 2);
                }
                return reversed;
            }

            return
                hex[2].ToString() +
                hex[3].ToString() +
                hex[0].ToString() +
                hex[1].ToString();
        }

        /// <summary>
        /// Converts byte array to integer with Little Endian representation.
        /// </summary>
        /// <returns>The hex to int.</returns>
        /// <param name="bytes">Bytes.</param>
        public static int HexLittleEndianToInt(byte[] bytes)
        {
            return Convert.ToInt32(HexLittleEndianToString(bytes), 16);
        }

        /// <summary>
        /// Converts byte array to byte value with Little Endian representation.
        /// </summary>
        /// <returns>The hex to byte.</returns>
        /// <param name="bytes">Bytes.</param>
        public static byte HexLittleEndianToByte(byte[] bytes)
        {
            return Convert.ToByte(HexLittleEndianToString(bytes), 16);
        }

        /// <summary>
        /// Converts byte array to long value with Little Endian representation.
        /// </summary>
        /// <returns>The hex to long.</returns>
        /// <param name="bytes">Bytes.</param>
        public static long HexLittleEndianToLong(byte[] bytes)
        {
            return Convert.ToInt64(HexLittleEndianToString(bytes), 16);
        }

        /// <summary>
        /// Converts byte array to hex string with Big Endian representation.
        /// </summary>
        /// <returns>The hex to string.</returns>
        /// <param name="bytes">Bytes.</param>
        public static string HexBigEndianToString(byte[] bytes)
        {
            string hex = string.Empty;

            foreach (var b in bytes)
            {
                hex += b.ToString("X2");
            }

            // Only an empty array is padded, to "00", so it reads as zero; a single byte 0xAB
            // stays "AB".
            if (hex.Length < 2)
            {
                hex += "00";
            }

            return hex;
        }

        /// <summary>
        /// Converts byte array to integer with Big Endian representation.
        /// </summary>
        /// <returns>The hex to int.</returns>
        /// <param name="bytes">Bytes.</param>
        public static int HexBigEndianToInt(byte[] bytes)
        {
            return Convert.ToInt32(HexBigEndianToString(bytes), 16);
        }

        /// <summary>
        /// Converts byte array to long value with Big Endian representation.
        /// </summary>
        /// <returns>The hex to long.</returns>
        /// <param name="bytes">Bytes.</param>
        public static long HexBigEndianToLong(byte[] bytes)
        {
            return Convert.ToInt64(HexBigEndianToString(bytes), 16);
        }

        /// <summary>
        /// Converts bytes to bitmap.
        /// </summary>
        /// <returns>The to bitmap.</returns>
        /// <param name="bytes">Bytes.</param>
        /// <param name="width">Width.</param>
        /// <param name="height">Height.</param>
        public static System.Drawing.Bitmap
            BytesToBitmap(byte[] bytes, int width, int height)
        {
            var actual = new System.Drawing.Bitmap(width, height,
                System.Drawing.Imaging.PixelFormat.Format1bppIndexed);
            var data = new System.Drawing.Imaging.BitmapData();

            // Any exception in the loop is rethrown, since the counter is always above zero inside
            // the catch, so the loop only runs once.
            int numberOfRetries = 10;
            bool retry = true;
            while (retry && numberOfRetries > 0)
            {
                try
                {
                    data = actual.LockBits(
                        new System.Drawing.Rectangle(
                        0, 0, actual.Width, actual.Height),
                        System.Drawing.Imaging.ImageLockMode.WriteOnly,
                        actual.PixelFormat);

                    // Copies width / 8 bytes per row into each row of the 1bpp layout, whose
                    // rows are padded to four bytes.
                    for (int row = 0; row < height; row++)
                    {
                        Marshal.Copy(bytes, row * (width / 8),
                            IntPtr.Add(data.Scan0, row * data.Stride), width / 8);
                    }
                    retry = false;
                }
                catch (Exception x)
                {
                    if (numberOfRetries > 0)
                    {
                        actual.UnlockBits(data);
                        throw new Exception(
                            "Could not access raw image data.", x);
                    }
                }
                actual.UnlockBits(data);
                numberOfRetries--;
            }

            var normal = new System.Drawing.Bitmap(
                width, height,
            System.Drawing.Imaging.PixelFormat.Format24bppRgb);

            System.Drawing.Graphics graph =
                System.Drawing.Graphics.FromImage(normal);
            graph.DrawImage(actual, new System.Drawing.Point(0, 0));
            graph.Dispose();

            // Undoes the Rotate180FlipX applied by BitmapToBytes, so the round trip keeps the
            // image the right way up.
            normal.RotateFlip(
                System.Drawing.RotateFlipType.Rotate180FlipX);
            return normal;
        }

        /// <summary>
        /// Converts bitmap to bytes.
        /// </summary>
        /// <returns>The to bytes.</returns>
        /// <param name="bitmap">Bitmap.</param>
        /// <param name="invertColors">If set to <c>true</c> invert colors.</param>
		/// <param name="stride">Stride.</param>
        public static byte[] BitmapToBytes(System.Drawing.Bitmap bitmap,
            out byte stride, bool invertColors = true)
        {
            stride = 0;
            // The caller's bitmap is changed in place by this flip.
            bitmap.RotateFlip(
                System.Drawing.RotateFlipType.Rotate180FlipX);

            System.Drawing.Bitmap rgbimage = YapDigiDevice.Tools.YapFastColorConversion
                .ConvertImageTo1bb(bitmap, invertColors);

            var rgbstream = new System.IO.MemoryStream();
            // Saving to PNG and reloading gives a fresh bitmap to lock and copy from.
            rgbimage.Save(rgbstream,
                    System.Drawing.Imaging.ImageFormat.Png);
            rgbimage.Dispose();
            rgbimage = (System.Drawing.Bitmap)
                System.Drawing.Bitmap.FromStream(rgbstream);

            byte[] rgbboxBitmapBytes = null;
            var bmpData = new System.Drawing.Imaging.BitmapData();

            int numberOfRetries = 10;
            bool retry = true;
            while (retry && numberOfRetries > 0)
            {
                rgbimage.LockBits(
                        new System.Drawing.Rectangle(0, 0, rgbimage.Width,
                        rgbimage.Height),
                        System.Drawing.Imaging.ImageLockMode.ReadOnly,
						rgbimage.PixelFormat, bmpData);

                rgbboxBitmapBytes = new byte[bmpData.Stride *
                    bmpData.Height];
                // The byte cast keeps only the low eight bits, so a stride above 255 is cut down.
                stride = (byte)bmpData.Stride;

                try
                {
                    Marshal.Copy(bmpData.Scan0, rgbboxBitmapBytes, 0,
                        bmpData.Stride * bmpData.Height);
                    retry = false;
                }
                catch (Exception x)
                {
                    if (numberOfRetries > 0)
                    {
                        rgbimage.UnlockBits(bmpData);
                        throw new Exception(
                            "Could not access raw image data.", x);
                    }
                }
                rgbimage.UnlockBits(bmpData);
                numberOfRetries--;
            }
            rgbimage.Dispose();
            rgbstream.Close();
            rgbstream.Dispose();

            return rgbboxBitmapBytes;
        }

        /// <summary>
        /// Converts bytes to string.
        /// </summary>
        /// <returns>The to string.</returns>
        /// <param name="bytes">Bytes.</param>
        /// <param name="characterEncoding">Character encoding.</param>
        public static string BytesToString(byte[] bytes,
                System.Text.Encoding characterEncoding)
        {
            return characterEncoding.GetString(bytes);
        }

        /// <summary>
        /// Converts string to bytes.
        /// </summary>
        /// <returns>The to bytes.</returns>
        /// <param name="value">Value.</param>
        /// <param name="encoding">Encoding.</param>
        public static byte[] StringToBytes(string value,
                System.Text.Encoding encoding)
        {
            return encoding.GetBytes(value);
        }

        /// <summary>
        /// Convert char to byte.
        /// </summary>
        /// <returns>The to byte.</returns>
        /// <param name="value">Value.</param>
        /// <param name="encoding">Encoding.</param>
        public static byte CharToByte(char value,
                System.Text.Encoding encoding)
        {
            return encoding.GetBytes(new char[] { value })[0];
        }

        /// <summary>
        /// Converts the string number to special format.
        /// </summary>
        /// <returns>The number to special format.</returns>
        /// <param name="value">Value.</param>
        /// <param name="numberOfDigits">Number of digits.</param>
        public static string StringNumberToSpecialFormat(
                string value, int numberOfDigits)
        {
            while (value.Length < numberOfDigits)
            {
                value = "0" + value;
            }

            return value;
        }

        /// <summary>
        /// Converts the string number to special format.
        /// </summary>
        /// <returns>The number to special format.</returns>
        /// <param name="value">Value.</param>
        /// <param name="numberOfDigits">Number of digits.</param>
        public static string IntNumberToSpecialFormat(
                int value, int numberOfDigits)
        {
            return StringNumberToSpecialFormat(value.ToString(),
                     numberOfDigits);
        }

        #endregion
    }
}
