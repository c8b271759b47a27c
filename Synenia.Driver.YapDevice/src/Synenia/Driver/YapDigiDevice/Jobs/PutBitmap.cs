using System;

namespace Synenia.Driver.YapDigiDevice.Jobs
{
    /// <summary>
    /// Provides extension methods to bitmaps.
    /// </summary>
    public static class BitmapExtensions
    {
        /// <summary>
        /// Gets the bitmap information.
        /// </summary>
        /// <returns>The bitmap information.</returns>
        /// <param name="bitmap">Bitmap.</param>
        /// <param name="invertColors">Is inverted color.</param>
        public static BitmapInformation GetBitmapInformation(this System.Drawing.Bitmap bitmap,
            bool invertColors = false)
        {
            if (bitmap == null)
            {
                return new BitmapInformation();
            }

            // The caller's bitmap is flipped in place, so a second call sees it the other way
            // round.
            bitmap.RotateFlip(
                System.Drawing.RotateFlipType.Rotate180FlipX);

            Char blackColorValue = invertColors ? '1' : '0';
            Char whiteColorValue = invertColors ? '0' : '1';

            int width = bitmap.Width;
            int height = bitmap.Height;
            int stride = (int)System.Math.Ceiling(width / 8.0);
            int buffersize = height * stride;
            // A row needs stride * 8 - width padding bits, but the minimum return is 8, so the bit
            // text is padded to at least a full byte: with width 10 that gives 8 characters; wider
            // gaps would not fit and would overrun bitmapData.
            int remainingWidth = RoundToNumberPrecision(stride * 8 - width, 8);
            byte[] bitmapData = new byte[buffersize];
            var outputStr = "";
            int dataIndex = 0;
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    // Only pure opaque white matches; every other colour counts as the other
                    // value.
                    if (bitmap.GetPixel(x, y).Name == "ffffffff")
                    {
                        outputStr += blackColorValue.ToString();
                    }
                    else
                    {
                        outputStr += whiteColorValue.ToString();

                    }
                    if (outputStr.Length == 8)
                    {
                        bitmapData[dataIndex] = GetBytes(outputStr)[0];
                        outputStr = "";
                        dataIndex++;
                    }

                    // Rows with a width not a multiple of 8 are closed here so each row starts on
                    // a byte boundary, which keeps height * stride bytes in all.
                    if (x == width - 1 && width % 8 != 0)
                    {
                        // Pad the last portion of the row up to a full byte
                        outputStr = outputStr.PadRight(remainingWidth, invertColors ? '1' : '0');
                        var paddedBytes = GetBytes(outputStr);
                        foreach (var paddedByte in paddedBytes)
                        {
                            bitmapData[dataIndex] = paddedByte;
                            dataIndex++;
                        }
                        outputStr = "";
                    }
                }
            }

            return new BitmapInformation() { DataLength = buffersize, Height = height, BitmapData = bitmapData, Stride = stride };
        }

        /// <summary>
        /// Converts a string of bits into bytes, most significant bit first.
        /// </summary>
        /// <returns>The bytes.</returns>
        /// <param name="bitString">String of '0' and '1' characters.</param>
        private static byte[] GetBytes(string bitString)
        {
            // Any tail shorter than eight bits is dropped.
            var bytes = new byte[bitString.Length / 8];
            for (int i = 0; i < bytes.Length; i++)
            {
                for (int bit = 0; bit < 8; bit++)
                {
                    if (bitString[(i * 8) + bit] == '1')
                    {
                        bytes[i] |= (byte)(1 << (7 - bit));
                    }
                }
            }
            return bytes;
        }

        /// <summary>
        /// Rounds the value up to a multiple of the given precision,
        /// with the precision itself as the minimum.
        /// </summary>
        /// <returns>The rounded value.</returns>
        /// <param name="value">Value.</param>
        /// <param name="numberPrecision">Number precision.</param>
        private static int RoundToNumberPrecision(this int value, int numberPrecision)
        {
            // Returns at least one precision step, so 0 gives 8 and 9 gives 16.
            if (value < numberPrecision)
            {
                return numberPrecision;
            }

            int count = 0;
            for (int i = 0; i < value; i += numberPrecision)
            {
                count++;
            }
            return count * numberPrecision;
        }
    }

    /// <summary>
    /// Bitmap information used in Print List container.
    /// </summary>
    public class BitmapInformation
    {
        /// <summary>
        /// Gets or sets the height of the bitmap.
        /// </summary>
        /// <value>The height.</value>
        public int Height
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the length of the bitmap data.
        /// </summary>
        /// <value>The length of the data.</value>
        public long DataLength
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the bitmap data.
        /// </summary>
        /// <value>The bitmap data.</value>
        public byte[] BitmapData
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the stride.
        /// </summary>
        /// <value>The stride.</value>
        public int Stride
        {
            get;
            set;
        }
    }
}
