/*
 * Parses one image record from a byte buffer into an image file object. The record holds a
 * four-byte BCD number packing image and sub-number, a two-byte big-endian length, a depth byte,
 * and pixel bytes that run to the end of the buffer. The pixel bytes are inverted and passed, with
 * the derived depth and count, to the base class's BytesToBitmap. Any exception, or a length of 6
 * or less, yields null instead of a file.
 */
using System;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace SmtcpImageDecoding
{
    sealed class ImageDecodeJob : YapDigiSMTCPAbstractDecodeJob
    {
        #region constructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ImageDecodeJob(YapDigiAbstractDevice device) : base(device) { }
        #endregion

        #region YapDigiSMTCPAbstractDecodeJob implement
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override YapDigiAbstractFile ProcessJob(byte[] stream)
        {
            YapDigiImageFile file = new YapDigiImageFile();

            int index = 0;

            try
            {
                int sub, lenght;

                #region image: number (4 digits BCD)
                byte[] numberBCD = new byte[4];
                numberBCD[0] = stream[index++];
                numberBCD[1] = stream[index++];
                numberBCD[2] = stream[index++];
                numberBCD[3] = stream[index++];

                // The BCD value holds the image number above the low four digits and the
                // sub-number in them, so 12340005 gives image 1234, sub-number 5.
                int number1 = base.BCDToInt(numberBCD);

                file.ImageNumber = number1 / 10000;
                file.ImageSubNumber = number1 % 10000;
                #endregion

                #region image: lenght
                lenght = (stream[index++] << 8) + stream[index++];
                int globalLenght = stream.Length;

                // Six bytes cover only the number and length, so only a larger length carries a
                // depth byte and pixel data.
                if (lenght > 6)
                {
                    #region image: depth
                    // The byte is scaled by 8 here and divided by 8 again below, so div is the
                    // pixel byte count over the raw depth byte. A depth byte of 4 with 128 bytes
                    // gives depth 32 and div 32; a zero byte throws, and the catch returns null.
                    int depth = stream[index++] * 8;
                    #endregion
                    #region image: bytes
                    byte[] allBytes;
                    // The pixel bytes run to the end of the buffer, not to the length value.
                    sub = globalLenght - index;
                    allBytes = new byte[sub];
                    Array.Copy(stream, index, allBytes, 0, sub);
                    int div = allBytes.Length / (depth / 8);

                    for (int ii = 0; ii < allBytes.Length; ii++)
                    {
                        // Each byte is inverted, so 0x00 becomes 0xFF and 0xFF becomes 0x00.
                        allBytes[ii] = (byte)(255 - allBytes[ii]);
                    }

                    #endregion
                    #region image: data
                    file.ImageData = base.BytesToBitmap(allBytes, depth, div);
                    #endregion

                    return file;
                }
                #endregion

                return null; // if lenght <= 6
            }
            catch
            {
                return null;
            }
        }
        #endregion
    }
}
