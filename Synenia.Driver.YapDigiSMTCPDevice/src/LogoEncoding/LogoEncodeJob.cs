/*
 * Writes a logo file as one record into the caller's buffer: a BCD number, a two-byte length slot,
 * then the pixel bytes from BitmapToBytes, and finally the length itself. No depth byte is
 * written, which matches the logo decoder reading pixels straight after the length.
 */
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace LogoEncoding
{
    sealed class LogoEncodeJob : YapDigiSMTCPAbstractEncodeJob
    {
        #region constructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        public LogoEncodeJob(YapDigiAbstractDevice device) : base(device) { }
        #endregion

        #region YapDigiSMTCPAbstractEncodeJob implement
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ProcessJob(YapDigiAbstractFile file, ref byte[] stream, ref int index)
        {
            // The file must be a logo file; otherwise the as cast yields null and the number read
            // throws.
            YapDigiLogoFile custom = file as YapDigiLogoFile;

            int startCRC = index;

            #region write logo number in BCD format
            byte[] numberBCD = base.IntToBCD(custom.LogoNumber, 4);
            stream[index++] = numberBCD[0];
            stream[index++] = numberBCD[1];
            stream[index++] = numberBCD[2];
            stream[index++] = numberBCD[3];
            #endregion

            #region write lenght placeholder
            int lenghtIndex = index;

            index = index + 1;
            index = index + 1;
            #endregion

            #region write image data
            byte notInvDepth = 0;
            // The depth reported through out is not written to the record, and Clone keeps the
            // file's own bitmap out of the call.
            byte[] bytes = base.BitmapToBytes(((System.Drawing.Bitmap)custom.LogoData.Clone()), out notInvDepth);
            int bLen = bytes.Length;

            for (int ii = 0; ii < bLen; ii++)
            {
                stream[index++] = bytes[ii];
            }
            #endregion

            #region number to Hex placeholder: lenght
            // The length spans the whole record from its start: 6 header bytes plus 1024 pixel
            // bytes gives 1030, written high byte first.
            bytes = base.IntToHexBigEndian(index - startCRC, 2);
            stream[lenghtIndex++] = bytes[0];
            stream[lenghtIndex] = bytes[1];
            #endregion
        }
        #endregion
    }
}
