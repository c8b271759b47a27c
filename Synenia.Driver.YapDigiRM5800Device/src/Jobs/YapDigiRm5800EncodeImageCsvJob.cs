/*
 * Encodes an image file as CSV text. Before the record it writes deletion lines for sub numbers 0
 * to 99 of the image number. The record then carries the combined code, the deletion flag, a
 * bits-per-pixel value and the pixels as hex, and pixel data longer than 2016 bytes is split over
 * several lines.
 */
using System;
using System.IO;

using Synenia.Driver.YapDigiDevice;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiSMFTPDevice.Jobs;

namespace Synenia.Driver.YapDigiRM5800Device.Jobs
{
    internal sealed class YapDigiRm5800EncodeImageCsvJob : YapDigiSMFTPEncodeImageCsvJob
    {
        public YapDigiRm5800EncodeImageCsvJob(YapDigiAbstractDevice device)
            : base(device)
        {
            this.InvertColors = false;
        }

        public override void ProcessJob(YapDigiAbstractFile supportedFile, Stream dataStream)
        {
            var imageFile = supportedFile as YapDigiImageFile;
            var data = string.Empty;

            // With ImageNumber 12 these lines carry codes 120000 to 120099, each with flag 1 and
            // empty data.
            for (int i = 0; i < 100; i++)
            {
                data += ((imageFile.ImageNumber*10000) + i) + ",1,,\r\n";
            }

            data += (imageFile.ImageNumber * 10000 + imageFile.ImageSubNumber) + ",";

            data += Convert.ToByte(imageFile.FlagForDeleting) + ",";
            // A deleted image gets only an empty bits-per-pixel cell and no pixel data.
            if (imageFile.FlagForDeleting)
            {
                data += ",";
            }
            else
            {
                // The loaded bitmap is disposed once its bytes are taken.
                using (var image = imageFile.LoadImageData())
                {

                    byte bitsPerPixel = 0;
                    // Without an image the record carries bits-per-pixel 0 and the single hex byte
                    // 00.
                    var binaryData = new byte[] { 0 }; // Empty data

                    if (image != null)
                    {
                        binaryData = EncodeHelper.BitmapToBytes(image, out bitsPerPixel, this.InvertColors);
                    }
                    data += bitsPerPixel + ",";

                    var i = 0;
                    var dataLength = binaryData.Length;

                    if (dataLength > 2016) // 2016 = 2048 - ImageNumber etc.
                    {
                        var toCopy = 2016;
                        long offset = 0;
                        var bpp = 0;
                        byte[] data2Write=null;
                        byte bpp2 = 0;
                        do
                        {

                            // bpp only marks the first pass: the first chunk continues the record
                            // line, and later chunks start new lines.
                            if (bpp == 0)
                            {
                                //first time just write the data
                                bpp++;
                                bpp2 = bitsPerPixel;
                                // Chunks are cut to a multiple of bitsPerPixel so no pixel is
                                // split across lines; with a value of 4, the 2016 limit stays
                                // 2016.
                                toCopy = (toCopy / bpp2) * bpp2; //rounded to bpp
                                data2Write = new byte[toCopy];
                                Array.Copy(binaryData, offset, data2Write, 0, toCopy);
                                offset += toCopy;
                                dataLength -= toCopy;

                                // BitConverter.ToString gives pairs like 0A-FF, and removing the
                                // dashes leaves 0AFF, the two-digits-per-byte form the decoder
                                // reads.
                                var hexString = BitConverter.ToString(data2Write);
                                data += hexString.Replace("-", string.Empty);
                            }
                            else
                            {

                                toCopy = (toCopy / bpp2) * bpp2; //rounded to bpp

                                data2Write = new byte[toCopy];
                                Array.Copy(binaryData, offset, data2Write, 0, toCopy);


                                // Continuation lines use i as the sub number, which is 1 for the
                                // second chunk, 2 for the third and so on.
                                data += "\r\n" + (imageFile.ImageNumber * 10000 + i) + ",";
                                data += Convert.ToByte(imageFile.FlagForDeleting) + ",";
                                data += bitsPerPixel + ",";

                                offset += toCopy;
                                dataLength -= toCopy;

                                var hexString = BitConverter.ToString(data2Write);
                                data += hexString.Replace("-", string.Empty);
                            }
                            // With 5000 bytes and bitsPerPixel 4, the chunks are 2016, 2016 and
                            // 968 bytes; toCopy then becomes 0 and the loop ends.
                            toCopy = dataLength > 2016 ? 2016 : dataLength;
                            i++;
                        } while (toCopy > 0);
                    }
                    else
                    {
                        var hexString = BitConverter.ToString(binaryData);
                        data += hexString.Replace("-", string.Empty);
                    }
                }
            }

            var sw = new StreamWriter(dataStream, this.CharacterEncoding);
            sw.WriteLine(data);
            sw.Flush();
        }
    }
}
