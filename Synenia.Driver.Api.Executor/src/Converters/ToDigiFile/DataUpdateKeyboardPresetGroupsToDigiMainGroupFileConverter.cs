/*
 * Produces the main-group device record for a preset group, using the DriverContext passed in at
 * construction to turn the group's image path into an absolute path. The code, name and image path
 * are filled before the deleted check, so a deleted group's record still carries them alongside
 * the delete flag.
 */
using System;
using Synenia.Driver.Api.Models.DataUpdate.Keyboards;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile
{
    public class DataUpdateKeyboardPresetGroupsToDigiMainGroupFileConverter : IFileConverter<DataUpdateKeyboardPresetGroup, YapDigiMainGroupFile>
    {
        private readonly DriverContext _context;

        public DataUpdateKeyboardPresetGroupsToDigiMainGroupFileConverter(DriverContext context)
        {
            _context = context;
        }

        public YapDigiMainGroupFile Convert(DataUpdateKeyboardPresetGroup source)
        {
            //+1000 so that Main group code does not equal preset group code, which would be fatal
            int code = source.Number + 1000; 

            var item = new YapDigiMainGroupFile()
            {
                MainGroupCode = code,
                MainGroupName = new YapDigiDeviceString() {Text = source.Name ?? ""},
                ImagePath = _context.GetAbsolutePath(source.ImagePath)
            };

            if (source.IsDeleted)
            {
                item.FlagForDeleting = source.IsDeleted;
                return item;
            }

            return item;
        }
    }
}
