/*
 * Turns one tray update into the device tray file, keyed by a ushort tray number. A deleted tray
 * carries only its number and the delete flag. Otherwise a missing name becomes an empty string, a
 * missing tare becomes 0, and the tray type is mapped to the device enum.
 */
using Synenia.Driver.Api.Executor.Utils;
using Synenia.Driver.YapDigiFiles.Enums;
using Synenia.Driver.Api.Models.DataUpdate.Tray;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.ToDigiFile
{
    public class DataUpdateTrayToDigiTrayFileConverter : IFileConverter<DataUpdateTrayFile, YapDigiTrayFile>
    {
        public YapDigiTrayFile Convert(DataUpdateTrayFile source)
        {
            var f = new YapDigiTrayFile
            {
                TrayNumber = (ushort)source.TrayNumber
            };

            if (source.IsDeleted)
            {
                f.FlagForDeleting = true;
                return f;
            }

            f.TrayName = source.Name ?? string.Empty;
            f.TrayTare = source.Tare ?? 0;
            f.TrayType = EnumUtils.Map<YapTrayType>(source.Type);
            
            return f;
        }
    }
}
