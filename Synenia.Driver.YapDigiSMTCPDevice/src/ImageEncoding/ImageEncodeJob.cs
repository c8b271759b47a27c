/*
 * Writes an image file as one record into a caller-supplied buffer, starting at the caller's
 * index, in the layout the image decoder reads: BCD number, two-byte length, depth byte and pixel
 * bytes. The length and depth slots are reserved first and filled after the pixel bytes are
 * written. The ref index is left just past the record.
 */
using System.Runtime.CompilerServices;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMTCPDevice.Jobs;

namespace ImageEncoding
{
    sealed class ImageEncodeJob : YapDigiSMTCPAbstractEncodeJob
    {
        #region constructors
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ImageEncodeJob(YapDigiAbstractDevice device) : base(device) { }
        #endregion

        #region YapDigiSMTCPAbstractEncodeJob implement
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ProcessJob(YapDigiAbstractFile file, ref byte[] stream, ref int index)
        {
            // The file must be an image file; otherwise the as cast yields null and the first
            // property read throws.
            YapDigiImageFile custom = file as YapDigiImageFile; 

            int startCRC = index;

            #region write image number in BCD format
            // Image 1234 with sub-number 5 packs as 12340005, which is the reverse of the
            // decoder's split.
            byte[] numberBCD = base.IntToBCD(custom.ImageNumber * 10000 + custom.ImageSubNumber, 4);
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

            #region write depth placeholder
            int depthIndex = index;
            index = index + 1;
            #endregion

            #region write image data in packed format
            byte depth = 0;
            // Clone hands BitmapToBytes a copy rather than the file's own bitmap. The depth it
            // reports goes unchanged into the depth slot, and the pixel bytes are copied as
            // returned.
            byte[] bytes = base.BitmapToBytes(((System.Drawing.Bitmap)custom.ImageData.Clone()), out depth);
            byte notInvDepth = depth;

            for (int ii = 0; ii < bytes.Length; ii++)
            {
                stream[index++] = bytes[ii];
            }
            #endregion

            #region write depth
            stream[depthIndex] = notInvDepth;
            #endregion

            #region number to Hex placeholder: lenght
            // The length counts from the record's first byte, header included: 4 + 2 + 1 + 200
            // pixel bytes gives 207, written high byte first.
            bytes = base.IntToHexBigEndian(index - startCRC, 2);
            stream[lenghtIndex++] = bytes[0];
            stream[lenghtIndex] = bytes[1];
            #endregion
        }
        #endregion
    }
}
