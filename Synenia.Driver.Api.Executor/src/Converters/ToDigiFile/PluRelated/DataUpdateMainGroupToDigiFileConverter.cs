/*
 * Turns one main group update into the device main group file, keyed by a byte code. A deleted
 * group returns only the code and the delete flag. Otherwise the group is linked to its
 * department, falling back to Consts.DefaultDepartmentNumber when none is given, and its name, or
 * an empty string when null, is set in the big font size.
 */
using Synenia.Driver.Api.Models.DataUpdate.MainGroups;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile.PluRelated
{
    class DataUpdateMainGroupToDigiFileConverter : IFileConverter<DataUpdateMainGroup, YapDigiMainGroupFile>
    {
        public YapDigiMainGroupFile Convert(DataUpdateMainGroup source)
        {
            var f = new YapDigiMainGroupFile {MainGroupCode = (byte) source.Number};

            if (source.IsDeleted)
            {
                f.FlagForDeleting = true;
                return f;
            }
            
            f.LinkedDepartmentCode = source.LinkedDepartmentNumber ?? Consts.DefaultDepartmentNumber;
            f.MainGroupName = new YapDigiDeviceString(source.Name ?? string.Empty, YapFontSizeTypes.Big);

            return f;
        }
    }
}
