/*
 * Builds the device image info record for an image update. It carries the image number and either
 * a delete flag or the image type converted by ImageTypeConverter.
 */
using Synenia.Driver.Api.Models.DataUpdate.Images;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile
{
    public class DataUpdateImageInfoToDigiImageInfoFileConverter : IFileConverter<DataUpdateImage, YapDigiImageInfoFile>
    {
        public YapDigiImageInfoFile Convert(DataUpdateImage source)
        {
            YapDigiImageInfoFile target = new YapDigiImageInfoFile();
            target.ImageNumber = source.Number;

            if (source.IsDeleted)
            {
                target.FlagForDeleting = source.IsDeleted;
                return target;
            }

            // Reached only for entries that are not deleted, so the type conversion never runs for
            // deletions.
            target.Type = ImageTypeConverter.ToDriverImageType(source.ImageType);

            return target;
        }
    }
}
