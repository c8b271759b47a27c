/*
 * Decodes an image record: four BCD bytes of image number, then a two-byte big-endian size,
 * matching the header ImageWriter writes. Bytes after the header are not read. A short or failing
 * read sets IsCorrupted and puts the offset reached in CorruptedInfo.
 */
using System;
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Jobs.ImageRead
{
    internal sealed class ImageReader : DecodeJobs.YapDigiSM5500AbstractDecodeJob
    {
        public ImageReader(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override YapDigiAbstractFile ProcessJob(byte[] req)
        {
            YapDigiImageFile form = new YapDigiImageFile();
            int i = 0;
            try
            {
                form.ImageNumber = BCDToInt(new byte[] { req[i++], req[i++], req[i++], req[i++] });
                var dataSize = (req[i++] << 8) + req[i++];
            }
            catch (Exception ex)
            {
                form.IsCorrupted = true;
                form.CorruptedInfo = "i: " + i + " - " + Convert.ToString(ex);
            }
            return form;
        }
    }
}
