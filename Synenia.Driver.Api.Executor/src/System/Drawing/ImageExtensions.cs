/*
 * Adds JPEG saving with an explicit quality setting to Bitmap, writing either to a file path or to
 * a stream. The overloads without a quality argument delegate to the ones that take one, using 95.
 * Declaring the class in System.Drawing makes these extensions visible wherever that namespace is
 * already imported.
 */
using System.Linq;

namespace System.Drawing
{
    public static class ImageExtensions
    {
        public static void SaveJpeg(this Bitmap image, string path)
        {
            image.SaveJpeg(path, 95);
        }

        public static void SaveJpeg(this Bitmap image, IO.Stream stream)
        {
            image.SaveJpeg(stream, 95);
        }

        public static void SaveJpeg(this Bitmap image, string path, long quality)
        {
            using (var encoderParameters = new Imaging.EncoderParameters(1))
            using (var encoderParameter = new Imaging.EncoderParameter(Imaging.Encoder.Quality, quality))
            {
                // The codec is chosen by comparing its FormatID with the JPEG format GUID. First
                // throws InvalidOperationException if no such codec is installed.
                var imageCodecInfo = Imaging.ImageCodecInfo.GetImageDecoders().First(codec => codec.FormatID == Imaging.ImageFormat.Jpeg.Guid);

                // The parameter collection was created with a single slot, which holds the quality
                // value. Both objects are disposed by the using blocks once Save returns.
                encoderParameters.Param[0] = encoderParameter;
                image.Save(path, imageCodecInfo, encoderParameters);
            }
        }

        public static void SaveJpeg(this Bitmap image, IO.Stream stream, long quality)
        {
            using (var encoderParameters = new Imaging.EncoderParameters(1))
            using (var encoderParameter = new Imaging.EncoderParameter(Imaging.Encoder.Quality, quality))
            {
                var imageCodecInfo = Imaging.ImageCodecInfo.GetImageDecoders().First(codec => codec.FormatID == Imaging.ImageFormat.Jpeg.Guid);

                // Same setup as the path overload, except the encoded bytes go to the caller's
                // stream, which this method leaves open.
                encoderParameters.Param[0] = encoderParameter;
                image.Save(stream, imageCodecInfo, encoderParameters);
            }
        }
    }
}
