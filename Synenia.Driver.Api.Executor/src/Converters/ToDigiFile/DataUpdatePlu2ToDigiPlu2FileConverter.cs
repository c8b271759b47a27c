/*
 * Maps a PLU data update onto a YapDigiPlu2File and resolves media file names against the data
 * directory given at construction. The PLU number is always set, and a deleted source returns
 * right after the delete flag is set. Otherwise the image number, weights and preset name are
 * copied, and missing values fall back to defaults. Each non-empty media file name passes through
 * GetFilePath.
 */
using System.IO;
using Synenia.Driver.Api.Models.DataUpdate.Plus;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile
{
    public class DataUpdatePlu2ToDigiPlu2FileConverter : IFileConverter<DataUpdatePlu2, YapDigiPlu2File>
    {
        private readonly string _dataDirectory;

        public DataUpdatePlu2ToDigiPlu2FileConverter(string dataDirectory)
        {
            _dataDirectory = dataDirectory;
        }

        public YapDigiPlu2File Convert(DataUpdatePlu2 source)
        {
            var target = new YapDigiPlu2File();

            target.PLUNumber = source.Number;

            if (source.IsDeleted)
            {
                target.FlagForDeleting = true;
                return target;
            }

            // Without a linked image, ImageNumber keeps the target's default.
            if (source.LinkedDisplayImage != null)
            {
                target.ImageNumber = source.LinkedDisplayImage.Value;
            }
            // A null or empty name becomes an empty string, so the media fields never stay null.
            target.ImageFile = string.IsNullOrEmpty(source.LinkedDisplayImageFile) ? string.Empty : GetFilePath(source.LinkedDisplayImageFile);
            target.HtmlFile = string.IsNullOrEmpty(source.MultimediaHtmlFile) ? string.Empty : GetFilePath(source.MultimediaHtmlFile);
            target.VideoFile = string.IsNullOrEmpty(source.MultimediaVideoFile) ? string.Empty : GetFilePath(source.MultimediaVideoFile);
            // A missing weight limit becomes 0.
            target.MaxWeight = source.MaxWeight.GetValueOrDefault();
            target.MinWeight = source.MinWeight.GetValueOrDefault();
            // An empty preset name leaves the target's preset untouched instead of blanking it.
            if (!string.IsNullOrEmpty(source.PresetName))
            {
                target.PresetName = source.PresetName;
            }

            return target;
        }

        /// <summary>
        /// A rooted path is kept as it is. A relative one such as img\a.png, with data directory D,
        /// becomes D\img\a.png through Path.Combine.
        /// </summary>
        private string GetFilePath(string path)
        {
            if (string.IsNullOrWhiteSpace(path))
            {
                return path;
            }

           if (Path.IsPathRooted(path))
            {
                return path;
            }

            return Path.Combine(_dataDirectory, path);
        }
    }
}
