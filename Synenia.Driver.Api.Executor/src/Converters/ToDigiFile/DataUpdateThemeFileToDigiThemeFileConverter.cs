/*
 * Builds the device theme file from a theme update by copying its number and name unchanged. Each
 * file-and-directory entry is then added to the result, keyed by its destination with its source
 * as the value. There is no deleted branch.
 */
using System;
using Synenia.Driver.Api.Extensions;
using Synenia.Driver.Api.Models.DataUpdate;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile
{
    public class DataUpdateThemeFileToDigiThemeFileConverter : IFileConverter<DataUpdateThemeFile, YapDigiThemeFile>
    {
        public YapDigiThemeFile Convert(DataUpdateThemeFile source)
        {
            var f = new YapDigiThemeFile
            {
                ThemeNumber = source.Number,
                ThemeName = source.Name
            };

            foreach (var m in source.ThemeFilesAndDirectory)
            {
               // The arguments are in the order destination, source, which is the reverse of the
               // order the entry lists them in.
               f.ThemeFilesAndDirectory.Add(m.Destination, m.Source);
            }

            return f;
        }
    }
}
