/*
 * Turns a scale tray record into a DataUpdateTrayFile with its number, name, tray type and tare.
 */
using Synenia.Driver.Api.Executor.Utils;
using Synenia.Driver.Api.Executor.Converters;
using Synenia.Driver.Api.Extensions;
using Synenia.Driver.Api.Models.DataUpdate;
using Synenia.Driver.Api.Models.DataUpdate.Tray;
using Synenia.Driver.YapDigiFiles;

namespace Synenia.Driver.Api.Executor.Converters.FromDigiFile
{
    public class DigiTrayFileToDataUpdateTrayConverter : IFileConverter<YapDigiTrayFile, DataUpdateTrayFile>
    {
        public DataUpdateTrayFile Convert(YapDigiTrayFile source)
        {
            // Name and Tare are copied as they are, and the tare value is not converted. Only
            // TrayType changes representation, through EnumUtils.Map into the TrayType enum.
            DataUpdateTrayFile tray = new DataUpdateTrayFile
                                          {
                                              TrayNumber = source.TrayNumber,
                                              Name = source.TrayName,
                                              Type = EnumUtils.Map<TrayType>(source.TrayType),
                                              Tare = source.TrayTare,
                                          };
            return tray;
        }
    }
}
