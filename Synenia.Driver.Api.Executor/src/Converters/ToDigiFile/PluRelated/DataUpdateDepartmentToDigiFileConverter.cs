/*
 * Turns one department update into the device department file, keyed by a byte department code. A
 * deleted department returns only the code and the delete flag. Otherwise the name, or an empty
 * string when it is null, is wrapped as a device string in the big font size.
 */
using System;
using Synenia.Driver.Api.Models.DataUpdate.Departments;
using Synenia.Driver.YapDigiFiles;
using Synenia.Driver.YapDigiFiles.CustomDataTypes;
using Synenia.Driver.YapDigiFiles.CustomDataTypes.Enums;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile.PluRelated
{
    class DataUpdateDepartmentToDigiFileConverter : IFileConverter<DataUpdateDepartment, YapDigiDepartmentFile>
    {
        public YapDigiDepartmentFile Convert(DataUpdateDepartment source)
        {
            var f = new YapDigiDepartmentFile {DepartmentCode = (byte) source.Number};

            if (source.IsDeleted)
            {
                f.FlagForDeleting = true;
                return f;
            }

            f.DepartmentName = new YapDigiDeviceString(source.Name ?? string.Empty, YapFontSizeTypes.Big);
            return f;
        }
    }
}
