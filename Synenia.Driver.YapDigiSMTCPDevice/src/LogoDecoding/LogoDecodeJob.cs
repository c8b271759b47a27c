/*
 * Parses one logo record into a logo file: a BCD number, a big-endian record length, then pixel
 * bytes up to that length, which are inverted and turned into a bitmap by the base class's
 * BytesToBitmap. A failure does not return null; the file comes back flagged as corrupted, with
 * the failing index and the exception text.
 */
using System;
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace LogoDecoding
{
    sealed class LogoDecodeJob : YapDigiSMTCPAbstractDecodeJob
    {
        #region constructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LogoDecodeJob(YapDigiAbstractDevice device) : base(device) { }
        #endregion

        #region YapDigiSMTCPAbstractDecodeJob implement
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override YapDigiAbstractFile ProcessJob(byte[] stream)
        {
            YapDigiLogoFile file = new YapDigiLogoFile();

            int index = 0;

            try
            {
                #region logo: number (4 digits BCD)
                byte[] numberBCD = new byte[4];
                numberBCD[0] = stream[index++];
                numberBCD[1] = stream[index++];
                numberBCD[2] = stream[index++];
                numberBCD[3] = stream[index++];

                file.LogoNumber = base.BCDToInt(numberBCD);
                #endregion

                int length = (stream[index++] << 8) + stream[index++];

                #region logo: bytes
                // The length counts from the record start at index 0, so the pixel bytes number
                // length minus 6; a length of 1030 gives 1024 bytes.
                byte[] allBytes = new byte[length - index];
                Array.Copy(stream, index, allBytes, 0, length - index);
                // div is the byte count over 16 (128 / 8), so 1024 bytes give 64. It is passed
                // with a fixed 128 where the image decoder passes its read depth.
                int div = allBytes.Length / (128 / 8);

                for (int i = 0; i < allBytes.Length; i++)
                {
                    // The bytes are inverted the same way as image data, each becoming 255 minus
                    // itself.
                    allBytes[i] = (byte)(255 - allBytes[i]);
                }

                #endregion

                #region logo: data
                file.LogoData = base.BytesToBitmap(allBytes, 128, div);
                #endregion
            }
            catch (Exception ex)
            {
                file.IsCorrupted = true;
                file.CorruptedInfo = "i: " + index.ToString() + " - " + ex.ToString();
            }

            return file;
        }
        #endregion
    }
}
