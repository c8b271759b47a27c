/*
 * Encodes a YapDigiImageFile at i as a fixed-length record: BCD image number, a size slot, then a
 * 2016-byte field holding a device file path built from the image number. The record length is
 * written back into the slot once all fields are placed.
 */
using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;

namespace Jobs.ImageWrite
{
    internal sealed class ImageWriter : EncodeJobs.YapDigiSM5500AbstractEncodeJob
    {
        public ImageWriter(YapDigiAbstractDevice device) : base(device)
        {
        }

        public override void ProcessJob(YapDigiAbstractFile reference, ref byte[] resp, ref int i)
        {
            YapDigiImageFile form = reference as YapDigiImageFile;
            int start = i;

            // 4b, image number
            var fieldBytes = IntToBCD(form.ImageNumber, 4);
            resp[i++] = fieldBytes[0];
            resp[i++] = fieldBytes[1];
            resp[i++] = fieldBytes[2];
            resp[i++] = fieldBytes[3];

            // 2b, dataSize
            int idx = i;
            i++;
            i++;
            // Three bytes are skipped here; the size later fills only the first two, and the path
            // starts after the third.
            i++;

            // 2016b,  image
            var path = @"/opt/pcscale/files/img/common/" + form.ImageNumber + ".bmp";
            fieldBytes = StringToBytes(path);
            var max = fieldBytes.Length;
            // Path bytes beyond 2016 are dropped, and shorter paths leave the rest of the field as
            // it already is in resp. Image 12 gives a path ending in 12.bmp.
            for (int j = 0; j < 2016; j++)
            {
                if (j < max)
                {
                    resp[i++] = fieldBytes[j];
                }
                else
                {
                    i++;
                }
            }

            // Always 4 + 3 + 2016 = 2023.
            fieldBytes = IntToHexBigEndian(i - start, 2);
            resp[idx++] = fieldBytes[0];
            resp[idx] = fieldBytes[1];
        }
    }
}
