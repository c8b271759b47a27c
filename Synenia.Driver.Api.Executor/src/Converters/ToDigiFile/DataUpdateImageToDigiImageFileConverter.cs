/*
 * Builds the device image record for an image update. Pixel data is not read here: a live image
 * gets a deferred loader, so the file is opened only when LoadImageData is called. Paths are
 * resolved against the driver context. BMP files are re-encoded as JPEG in memory before use. Any
 * failure while reading becomes YapDeviceInvalidImageException.
 */
using Synenia.Driver.Api.Executor.Utils;
using Synenia.Driver.YapDigiFiles.Enums;
using System;
using System.Drawing;
using System.IO;
using Synenia.Driver.Api.Models.DataUpdate.Images;
using Synenia.Driver.YapDevice.Exceptions;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile
{
    public class DataUpdateImageToDigiImageFileConverter : IFileConverter<DataUpdateImage, YapDigiImageFile>
    {
        private readonly DriverContext _context;

        public DataUpdateImageToDigiImageFileConverter(DriverContext context)
        {
            _context = context;
        }

        public YapDigiImageFile Convert(DataUpdateImage source)
        {
            var target = new YapDigiImageFile();
            target.ImageNumber = source.Number;

            if (source.IsDeleted)
            {
                target.FlagForDeleting = true;
            }
            else
            {
                // The lambda captures source.Image, so a missing or broken file fails when the
                // loader is invoked, not during conversion.
                target.LoadImageData = () => GetImageBitmap(source.Image);
            }
            // Purpose and ImagePath are set for deleted entries as well, unlike the other fields.
            target.Purpose = EnumUtils.Map<YapImagePurpose>(source.Purpose);
            target.ImagePath = _context.GetAbsolutePath(source.Image);

            return target;
        }

        private Bitmap GetImageBitmap(string path)
        {
            Bitmap bitmap = null;

            path = _context.GetAbsolutePath(path);

            try
            {
                // The extension test ignores case, so ".BMP" and ".bmp" both take the re-encode
                // path.
                if (Path.GetExtension(path).ToLowerInvariant() == ".bmp")
                {
                    // The stream is not disposed, because Image.FromStream needs its stream to
                    // stay open for the lifetime of the returned image.
                    var stream = new MemoryStream();
                    using (var source = (Bitmap)Image.FromFile(path))
                    {
                        // The BMP is saved as JPEG at quality 100, and the using block releases
                        // the file lock on the source before it is decoded again.
                        source.SaveJpeg(stream, 100);
                    }
                    // The position must be rewound to 0 after writing, or FromStream would start
                    // reading at the end of the data.
                    stream.Seek(0, SeekOrigin.Begin);
                    return (Bitmap)Image.FromStream(stream);
                }

                bitmap = (Bitmap)Image.FromFile(path);
            }
            catch (Exception)
            {
                // Any error is wrapped with the absolute path: a missing file, undecodable data,
                // or a failed Bitmap cast.
                throw new YapDeviceInvalidImageException(path);
            }

            return bitmap;
        }
    }
}
